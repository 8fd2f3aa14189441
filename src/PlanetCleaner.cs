using UnityEngine;

public class PlanetCleaner : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D pla)
    {
         // Only planets are destroyed here, and anything else passes through.
         if(pla.tag == "planet"){
            Destroy(pla.gameObject);
            Debug.Log("                      Planet Deleted");
        }
    }
}
