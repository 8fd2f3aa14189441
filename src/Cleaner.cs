using UnityEngine;

/// <summary>
/// Trigger zone: a Player touching it ends the game, and asteroids touching it are destroyed.
/// </summary>
public class Cleaner : MonoBehaviour
{
    public GameObject GameOverUI;

    void OnTriggerEnter2D(Collider2D des)
    {
        if(des.tag == "Player")
        {
            FindObjectOfType<AudioManagerScript>().Play("AsteroidHit");
            Time.timeScale = 0f;
            GameOverUI.SetActive(true);
        }

        if(des.tag == "asteroid")
        {
            Destroy(des.gameObject);
        }
    }
}
