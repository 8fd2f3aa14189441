/*
 * Same loop as GemSpawnScript: spawns a random obj prefab here, then Invokes itself again after a
 * random delay in the min-max range.
 */
using UnityEngine;

public class PlanetSpawnnerScript : MonoBehaviour
{
    public GameObject[] obj;
    public float spawnMinTime;
    public float spawnMaxTime;

    void Start()
    {
        Spawn();
    }

    void Spawn()
    {
        Instantiate(obj[Random.Range(0, obj.GetLength(0))], transform.position, Quaternion.identity);
        Invoke("Spawn", Random.Range(spawnMinTime, spawnMaxTime));
    }
}
