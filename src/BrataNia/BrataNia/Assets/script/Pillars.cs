using UnityEngine;

public class Pillars : MonoBehaviour
{
    public int gridWidth =100; // the width of the grid
    public int gridHeight =100; // the height of the grid
    public GameObject pillarPrefab;

    void Awake()
    {
        CreatePillarGrid();
    }
    void CreatePillarGrid()
    {
        float pillarSpacing = 10.0f; // space between each pillar
        float offset = 0.0f; // offset added to every pillar position

        Vector3 origin = transform.position; // the origin of the grid

        // At the default 100 by 100 this spawns 10,000 pillars during Awake.
        for(int i =0; i < gridWidth; i++)
        {
            for(int j =0; j < gridHeight; j++)
            {
                // calculate the position of the pillar
                Vector3 pillarPosition = new Vector3(i * pillarSpacing - gridWidth * pillarSpacing / 2.0f + offset, 0, j * pillarSpacing - gridHeight * pillarSpacing / 2.0f + offset);
                // Centred on this object: 100 columns with spacing 10 put x from -500 to 490, and
                // z likewise.
                pillarPosition += origin;

                // apply a random rotation around the y axis, tilted 23 degrees on the z axis
                Quaternion randomRotation = Quaternion.Euler(0, Random.Range(0, 360), 23);

                // apply a 45 degree rotation to the y axis
                randomRotation *= Quaternion.Euler(0, 45, 0);

                // create the pillar
                GameObject pillar = Instantiate(pillarPrefab, pillarPosition, randomRotation);
                // Default SetParent keeps the spawned world pose, then pillars move with this
                // object.
                pillar.transform.SetParent(this.transform);

            }
        }
    }
}
