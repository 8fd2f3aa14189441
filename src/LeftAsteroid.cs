using UnityEngine;

public class LeftAsteroid : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        // Moves speed units per second along its local x, and holds still while timeScale is 0.
        transform.Translate(speed * Time.deltaTime, 0f, 0f);
    }
}
