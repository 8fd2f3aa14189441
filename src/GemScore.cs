using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and adds to the six saved gem counts, using the same PlayerPrefs keys that Player writes
/// when gems are collected.
/// </summary>
public class GemScore : MonoBehaviour
{
    public Text RedGemDisplayText;
    public Text BlueGemDisplayText;
    public Text GreenGemDisplayText;
    public Text OrangeDisplayText;
    public Text MagentaGemDisplayText;
    public Text YellowGemDisplayText;

    private int RedPlusTen;
    private int BluePlusTen;
    private int GreenPlusTen;
    private int OrangePlusTen;
    private int MagentaPlusTen;
    private int YellowPlusTen;

    /// <summary>
    /// Counts are read once here, so PlayerPrefs changes made elsewhere later are not seen until
    /// Start runs again.
    /// </summary>
    void Start()
    {
        RedGemDisplayText.text = PlayerPrefs.GetInt("RedGemCount", 0).ToString();
        BlueGemDisplayText.text = PlayerPrefs.GetInt("BlueGemCount", 0).ToString();
        GreenGemDisplayText.text = PlayerPrefs.GetInt("GreenGemCount", 0).ToString();
        OrangeDisplayText.text = PlayerPrefs.GetInt("OrangeGemCount", 0).ToString();
        MagentaGemDisplayText.text = PlayerPrefs.GetInt("MagentaGemCount", 0).ToString();
        YellowGemDisplayText.text = PlayerPrefs.GetInt("YellowGemCount", 0).ToString();

        RedPlusTen = PlayerPrefs.GetInt("RedGemCount", 0);
        BluePlusTen = PlayerPrefs.GetInt("BlueGemCount", 0);
        GreenPlusTen = PlayerPrefs.GetInt("GreenGemCount", 0);
        OrangePlusTen = PlayerPrefs.GetInt("OrangeGemCount", 0);
        MagentaPlusTen = PlayerPrefs.GetInt("MagentaGemCount", 0);
        YellowPlusTen = PlayerPrefs.GetInt("YellowGemCount", 0);
    }

    /// <summary>
    /// Meant for a UI button, and needs an AudioManagerScript in the scene for the click sound.
    /// </summary>
    public void GetTenGemsRED()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        // Adds 5 per press, e.g. a stored 12 becomes 17, then saves it and shows the stored value
        // back.
        RedPlusTen = RedPlusTen + 5;
        PlayerPrefs.SetInt("RedGemCount", RedPlusTen);
        RedGemDisplayText.text = PlayerPrefs.GetInt("RedGemCount", 0).ToString();
    }

    public void GetTenGemsBLUE()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        BluePlusTen = BluePlusTen + 5;
        PlayerPrefs.SetInt("BlueGemCount", BluePlusTen);
        BlueGemDisplayText.text = PlayerPrefs.GetInt("BlueGemCount", 0).ToString();
    }

    public void GetTenGemsGREEN()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        GreenPlusTen = GreenPlusTen + 5;
        PlayerPrefs.SetInt("GreenGemCount", GreenPlusTen);
        GreenGemDisplayText.text = PlayerPrefs.GetInt("GreenGemCount", 0).ToString();
    }

    public void GetTenGemsORANGE()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        OrangePlusTen = OrangePlusTen + 5;
        PlayerPrefs.SetInt("OrangeGemCount", OrangePlusTen);
        OrangeDisplayText.text = PlayerPrefs.GetInt("OrangeGemCount", 0).ToString();
    }

    public void GetTenGemsMAGENTA()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        MagentaPlusTen = MagentaPlusTen + 5;
        PlayerPrefs.SetInt("MagentaGemCount", MagentaPlusTen);
        MagentaGemDisplayText.text = PlayerPrefs.GetInt("MagentaGemCount", 0).ToString();
    }

    public void GetTenGemsYELLOW()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        YellowPlusTen = YellowPlusTen + 5;
        PlayerPrefs.SetInt("YellowGemCount", YellowPlusTen);
        YellowGemDisplayText.text = PlayerPrefs.GetInt("YellowGemCount", 0).ToString();
    }

    /// <summary>
    /// Deleted keys read back as 0, and Start reads them again, so the labels and cached counts
    /// show 0 too.
    /// </summary>
    public void ResetGems()
    {
        PlayerPrefs.DeleteKey("RedGemCount");
        PlayerPrefs.DeleteKey("BlueGemCount");
        PlayerPrefs.DeleteKey("GreenGemCount");
        PlayerPrefs.DeleteKey("OrangeGemCount");
        PlayerPrefs.DeleteKey("MagentaGemCount");
        PlayerPrefs.DeleteKey("YellowGemCount");
        Start();
    }
}
