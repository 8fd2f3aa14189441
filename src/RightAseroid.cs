using UnityEngine;

public class RightAseroid : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        // Mirror of LeftAsteroid: moves -speed units per second, scaled by deltaTime.
        transform.Translate(-speed * Time.deltaTime, 0f, 0f);
    }
}
