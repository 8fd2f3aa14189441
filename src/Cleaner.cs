/*
 * Trigger at a boundary: a Player contact plays the hit sound, freezes time and shows game over,
 * and any asteroid touching it is destroyed.
 */
using UnityEngine;

public class Cleaner : MonoBehaviour
{
    public GameObject GameOverUI;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            FindObjectOfType<AudioManagerScript>().Play("AsteroidHit");
            Time.timeScale = 0f;
            GameOverUI.SetActive(true);
        }

        if(col.tag == "asteroid")
        {
            Destroy(col.gameObject);
        }
    }
}
