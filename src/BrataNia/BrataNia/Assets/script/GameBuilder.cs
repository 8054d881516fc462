/*
 * Spawns ten randomly yawed floor tiles along z on Awake, then each frame scrolls every object
 * tagged "LevelFloor 1" toward -z at ten units per second.
 */
using UnityEngine;

public class GameBuilder : MonoBehaviour
{
    public GameObject LevelFloorPrefab;

    void Awake()
    {
        for(int i = 0; i <10; i++) // Loop until 10
        {
            // Tiles are 100 units apart, so i=3 gives z=300.
            Vector3 spawnPosition = new Vector3(0f, 0f, 10*i*10);
            Instantiate(LevelFloorPrefab, spawnPosition, Quaternion.Euler(0, Random.Range(-45f, 45f), 0));
        }


    }

    void Start()
    {

    }

    void Update()
    {
        MoveLevelFloors();
    }

    internal static void MoveLevelFloors()
    {
        GameObject[] tileObjects = GameObject.FindGameObjectsWithTag("LevelFloor 1");

        foreach (GameObject tileObject in tileObjects)
        {
            tileObject.transform.position -= new Vector3(0, 0, Time.deltaTime * 10);
        }
    }
}
