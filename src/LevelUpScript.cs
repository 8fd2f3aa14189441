/*
 * At Start only, shows LevelOne if the player's y is exactly 5, and no later check is made.
 */
using UnityEngine;

public class LevelUpScript : MonoBehaviour
{
    public Transform player;
    public GameObject LevelOne;


    void Start()
    {
        if(player.position.y == 5f)
        {
            levelUp();
        }
    }

    void levelUp()
    {
        LevelOne.SetActive(true);
    }
}
