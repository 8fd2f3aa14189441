/*
 * Uses the player's height as the score, shows it on three labels each frame, and saves it as
 * HighScore when it beats the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Transform player;
    public Text scoreText;
    public Text scoreTextGO;
    public Text scoreTextPaused;
    public Text highscoreTextGO;
    

    void Start()
    {
        highscoreTextGO.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
    }

    void Update()
    {
        scoreText.text = player.position.y.ToString("0");
        scoreTextGO.text = player.position.y.ToString("0");
        scoreTextPaused.text = player.position.y.ToString("0");
        // The cast truncates while ToString("0") rounds, so a y of 7.6 shows 8 but compares as 7.
        int distanceTraveled = (int)player.position.y;


        if(distanceTraveled > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", distanceTraveled);
            highscoreTextGO.text = distanceTraveled.ToString();
        }
    }
}
