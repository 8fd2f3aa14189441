/*
 * Trigger that destroys any object tagged planet entering it and logs each removal.
 */
using UnityEngine;

public class PlanetCleaner : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
         if(col.tag == "planet"){
            Destroy(col.gameObject);
            Debug.Log("                      Planet Deleted");
        }
    }
}
