/*
 * Controls the player: a jump input sets upward speed, and trigger contacts either collect gems or
 * end the run. Gem counts are read from PlayerPrefs once in Start into six fields. Each pickup
 * adds 1 to its field and writes it straight back, so the totals persist for the gem screen.
 * Hitting an asteroid plays a sound, stops time and swaps the game UI for the game-over UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float jumpForce = 10f;
    public GameObject GameOverUI;
    public GameObject GameUI;
    public Rigidbody2D rb;

    private int RedGem;
    private int BlueGem;
    private int GreenGem;
    private int OrangeGem;
    private int MagentaGem;
    private int YellowGem;

    void Start()
    {
        RedGem = PlayerPrefs.GetInt("RedGemCount", 0);
        BlueGem = PlayerPrefs.GetInt("BlueGemCount", 0);
        GreenGem = PlayerPrefs.GetInt("GreenGemCount", 0);
        OrangeGem = PlayerPrefs.GetInt("OrangeGemCount", 0);
        MagentaGem = PlayerPrefs.GetInt("MagentaGemCount", 0);
        YellowGem = PlayerPrefs.GetInt("YellowGemCount", 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Jump") || Input.GetMouseButtonDown(0))
        {
            // Velocity is replaced, not added to, so each tap gives the same jumpForce upward
            // speed even while falling fast.
            rb.velocity = Vector2.up * jumpForce;
            FindObjectOfType<AudioManagerScript>().Play("PlayerJump");
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Tags are tested in separate ifs, with one action per matching tag, and a collected gem
        // is destroyed after it is counted.
        if (col.tag == "StoneRed")
        {
            // For example, a stored RedGemCount of 4 and two red pickups give 5 and then 6, each
            // saved immediately.
            RedGem = RedGem + 1;
            PlayerPrefs.SetInt("RedGemCount", RedGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "StoneBlue")
        {
            BlueGem = BlueGem + 1;
            PlayerPrefs.SetInt("BlueGemCount", BlueGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "StoneGreen")
        {
            GreenGem = GreenGem + 1;
            PlayerPrefs.SetInt("GreenGemCount", GreenGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "StoneOrange")
        {
            OrangeGem = OrangeGem + 1;
            PlayerPrefs.SetInt("OrangeGemCount", OrangeGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "StoneMagenta")
        {
            MagentaGem = MagentaGem + 1;
            PlayerPrefs.SetInt("MagentaGemCount", MagentaGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "StoneYellow")
        {
            YellowGem = YellowGem + 1;
            PlayerPrefs.SetInt("YellowGemCount", YellowGem);

            FindObjectOfType<AudioManagerScript>().Play("GemHit");
            Destroy(col.gameObject);
        }

        if (col.tag == "asteroid")
        {
            FindObjectOfType<AudioManagerScript>().Play("AsteroidHit");
            // timeScale 0 halts physics and the deltaTime-scaled movement of asteroids, and
            // PauseScript's GoHome and ReTry set it back to 1.
            Time.timeScale = 0f;
            GameUI.SetActive(false);
            GameOverUI.SetActive(true);
        }
    }

}
