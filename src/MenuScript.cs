/*
 * Main-menu button handlers. Each sub-menu (gems, no ads, stats, rate us) has an open method that
 * plays ButtonClick, shows its panel and hides GamePanelUI and NameUI. It also has a back method
 * that plays BackButtonClick and reverses those three switches. Opening one panel does not close
 * any other sub-menu panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public GameObject NameUI;
    public GameObject GamePanelUI;
    public GameObject GemUI;
    public GameObject NoAdsUI;
    public GameObject StatsUI;
    public GameObject RateUsUI;

    public void PlayGame()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        // Loads the scene that follows this one in the build order, so the game scene must sit at
        // the next build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    //Gem Menu UI Code
    public void DisplayGemMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        GemUI.SetActive(true);
        GamePanelUI.SetActive(false);
        NameUI.SetActive(false);
    }
    
    public void BackFromGemMenu()
    {
        // Back buttons use a separate sound name from the open buttons.
        FindObjectOfType<AudioManagerScript>().Play("BackButtonClick");
        GemUI.SetActive(false);
        GamePanelUI.SetActive(true);
        NameUI.SetActive(true);
    }

    //No ads menu UI Code

    public void NoAdsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        NoAdsUI.SetActive(true);
        GamePanelUI.SetActive(false);
        NameUI.SetActive(false);
    }

    public void BackFromNoAdsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("BackButtonClick");
        NoAdsUI.SetActive(false);
        GamePanelUI.SetActive(true);
        NameUI.SetActive(true);
    }

    //Stats Menu UI Code

    public void StatsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        StatsUI.SetActive(true);
        GamePanelUI.SetActive(false);
        NameUI.SetActive(false);
    }

    public void BackFromStatsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("BackButtonClick");
        StatsUI.SetActive(false);
        GamePanelUI.SetActive(true);
        NameUI.SetActive(true);
    }

    //Rate Us Menu UI Code

    public void RateUsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        RateUsUI.SetActive(true);
        GamePanelUI.SetActive(false);
        NameUI.SetActive(false);
    }

    public void BackFromRateUsMenu()
    {
        FindObjectOfType<AudioManagerScript>().Play("BackButtonClick");
        RateUsUI.SetActive(false);
        GamePanelUI.SetActive(true);
        NameUI.SetActive(true);
    }

    public void RateUs()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        // Hands this fixed address to the platform to open.
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.ExampleStudio.SpaceGems");
    }

    public void QuitGame()
    {
        // Application.Quit has no effect when running in the editor, and this method plays no
        // click sound first.
        Application.Quit();
    }
}
