/*
 * Shows the saved HighScore, or 0 if there is none, and lets a button delete it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreDisplay : MonoBehaviour
{

    public Text HighScoreDisplayText;

    // Start is called before the first frame update
    void Start()
    {
        HighScoreDisplayText.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
    }

    public void ResetHighScore()
    {
        FindObjectOfType<AudioManagerScript>().Play("ButtonClick");
        PlayerPrefs.DeleteKey("HighScore");
        // Set directly to 0, which matches what the deleted key now reads back as.
        HighScoreDisplayText.text = "0";
    }

}
