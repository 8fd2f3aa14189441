/*
 * Spins the object about its z axis at rotationspeed degrees per second.
 */
using UnityEngine;

public class GemRotare : MonoBehaviour
{
    public float rotationspeed = 100f;
    void Update()
    {
        transform.Rotate (0f, 0f, rotationspeed * Time.deltaTime);
    }
}
