using UnityEngine;

public class Cubes : MonoBehaviour
{
    public int gridWidth =1; // the width of the grid
    public int gridHeight =100; // the height of the grid
    public GameObject cubePrefab;

    void Awake()
    {
        CreateCubeGrid();
    }
    void CreateCubeGrid()
    {
        float cubeSpacing = 10.0f; // space between each cube
        float offset = 0.0f; // offset added to every cube position

        Vector3 origin = transform.position; // the origin of the grid

        for(int i =0; i < gridWidth; i++)
        {
            for(int j =0; j < gridHeight; j++)
            {
                // calculate the position of the cube
                Vector3 cubePosition = new Vector3(i * cubeSpacing - gridWidth * cubeSpacing / 2.0f + offset, 0, j * cubeSpacing - gridHeight * cubeSpacing / 2.0f + offset);
                // Grid is centred on this object: gridWidth 1 gives x = -5, gridHeight 100 with
                // spacing 10 gives z from -500 to 490.
                cubePosition += origin;

                // apply a random rotation around the y axis, tilted 23 degrees on the z axis
                Quaternion randomRotation = Quaternion.Euler(0, Random.Range(0, 360), 23);

                // apply a 45 degree rotation to the y axis
                randomRotation *= Quaternion.Euler(0, 45, 0);

                // create the cube
                GameObject cube = Instantiate(cubePrefab, cubePosition, randomRotation);
                // Default SetParent keeps the spawned world pose, then cubes follow this object.
                cube.transform.SetParent(this.transform);

            }
        }
    }
}
