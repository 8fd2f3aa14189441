using UnityEngine;

public class LeftAsteroid : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        // Moves speed units per frame along its local x without deltaTime scaling, so timeScale 0
        // does not stop it.
        transform.Translate(speed, 0f, 0f);
    }
}
