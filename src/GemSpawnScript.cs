/*
 * Drops a random prefab from obj at this position, then re-arms itself with Invoke after a random
 * delay between spawnMinTime and spawnMaxTime.
 */
using UnityEngine;

public class GemSpawnScript : MonoBehaviour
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
