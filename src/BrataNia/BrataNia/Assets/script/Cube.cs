/*
 * Slides its object along local x one unit per second, and logs when a Player-layer collider
 * enters its trigger.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{
    void Update()
    {
        transform.Translate(Vector3.right * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log("Game Over");
        }
    }
}
