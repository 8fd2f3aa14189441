using UnityEngine;

public class RightAseroid : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        // Mirror of LeftAsteroid: moves -speed units per frame, without deltaTime scaling.
        transform.Translate(-speed, 0f, 0f);
    }
}
