/*
 * In-game pause and game-over buttons. Pause shows the pause menu, hides the game and tap
 * overlays, and stops time by setting timeScale to 0, and Resume undoes each step. GameIsPaused is
 * static, so it is shared by all instances and outlives scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public static bool GameIsPaused = false;
    public GameObject PauseMenuUI;
    public GameObject GameUI;
    public GameObject TapUI;

    public void Pause()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        PauseMenuUI.SetActive(true);
        GameUI.SetActive(false);
        TapUI.SetActive(false);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void Resume()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        PauseMenuUI.SetActive(false);
        GameUI.SetActive(true);
        TapUI.SetActive(true);
        Time.timeScale = 1f;
        GameIsPaused = false;

    }

    public void GoHome()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        // timeScale is global and survives scene loads, so it is set back to 1 before loading the
        // previous build index, or that scene would start with time stopped.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
    
    public void ReTry()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
