/*
 * Backs the gem screen, where six Text labels show the six colour counts stored in PlayerPrefs
 * under keys such as RedGemCount. Start loads each count into a private field and a label. Each
 * GetTenGems method plays a click, adds 5 to one field, writes it back to PlayerPrefs and
 * refreshes that label from the stored value. The fields are cached copies, so counts written to
 * the same keys elsewhere after Start are not seen here until Start runs again, as ResetGems does.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemScore : MonoBehaviour
{
    public Text RedGemDisplayText;
    public Text BlueGemDisplayText;
    public Text GreenGemDisplayText;
    public Text OrangeDisplayText;
    public Text MagentaGemDisplayText;
    public Text YellowGemDisplayText;

    private int RedGem;
    private int BlueGem;
    private int GreenGem;
    private int OrangeGem;
    private int MagentaGem;
    private int YellowGem;

    void Start()
    {
        // A missing key reads as 0, so a first run shows 0 for every colour.
        RedGemDisplayText.text = PlayerPrefs.GetInt("RedGemCount", 0).ToString();
        BlueGemDisplayText.text = PlayerPrefs.GetInt("BlueGemCount", 0).ToString();
        GreenGemDisplayText.text = PlayerPrefs.GetInt("GreenGemCount", 0).ToString();
        OrangeDisplayText.text = PlayerPrefs.GetInt("OrangeGemCount", 0).ToString();
        MagentaGemDisplayText.text = PlayerPrefs.GetInt("MagentaGemCount", 0).ToString();
        YellowGemDisplayText.text = PlayerPrefs.GetInt("YellowGemCount", 0).ToString();

        // These fields are the base that each button adds to, and the labels above read the same
        // keys, so both start equal.
        RedGem = PlayerPrefs.GetInt("RedGemCount", 0);
        BlueGem = PlayerPrefs.GetInt("BlueGemCount", 0);
        GreenGem = PlayerPrefs.GetInt("GreenGemCount", 0);
        OrangeGem = PlayerPrefs.GetInt("OrangeGemCount", 0);
        MagentaGem = PlayerPrefs.GetInt("MagentaGemCount", 0);
        YellowGem = PlayerPrefs.GetInt("YellowGemCount", 0);
    }

    public void GetTenGemsRED()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        // Adds 5, so a stored 12 becomes 17, which is saved and then shown.
        RedGem = RedGem + 5;
        PlayerPrefs.SetInt("RedGemCount", RedGem);
        // The label is read back from PlayerPrefs rather than from the field, which holds the same
        // value just written.
        RedGemDisplayText.text = PlayerPrefs.GetInt("RedGemCount", 0).ToString();
    }

    public void GetTenGemsBLUE()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        BlueGem = BlueGem + 5;
        PlayerPrefs.SetInt("BlueGemCount", BlueGem);
        BlueGemDisplayText.text = PlayerPrefs.GetInt("BlueGemCount", 0).ToString();
    }

    public void GetTenGemsGREEN()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        GreenGem = GreenGem + 5;
        PlayerPrefs.SetInt("GreenGemCount", GreenGem);
        GreenGemDisplayText.text = PlayerPrefs.GetInt("GreenGemCount", 0).ToString();
    }

    public void GetTenGemsORANGE()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        OrangeGem = OrangeGem + 5;
        PlayerPrefs.SetInt("OrangeGemCount", OrangeGem);
        OrangeDisplayText.text = PlayerPrefs.GetInt("OrangeGemCount", 0).ToString();
    }

    public void GetTenGemsMAGENTA()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        MagentaGem = MagentaGem + 5;
        PlayerPrefs.SetInt("MagentaGemCount", MagentaGem);
        MagentaGemDisplayText.text = PlayerPrefs.GetInt("MagentaGemCount", 0).ToString();
    }

    public void GetTenGemsYELLOW()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        YellowGem = YellowGem + 5;
        PlayerPrefs.SetInt("YellowGemCount", YellowGem);
        YellowGemDisplayText.text = PlayerPrefs.GetInt("YellowGemCount", 0).ToString();
    }

    /// <summary>
    /// Deleted keys read back as 0, and Start reads them again, so the labels and cached counts
    /// show 0 too.
    /// </summary>
    public void ResetGems()
    {
        // Only these six gem keys are deleted, and other keys such as HighScore stay.
        PlayerPrefs.DeleteKey("RedGemCount");
        PlayerPrefs.DeleteKey("BlueGemCount");
        PlayerPrefs.DeleteKey("GreenGemCount");
        PlayerPrefs.DeleteKey("OrangeGemCount");
        PlayerPrefs.DeleteKey("MagentaGemCount");
        PlayerPrefs.DeleteKey("YellowGemCount");
        Start();
    }
}
