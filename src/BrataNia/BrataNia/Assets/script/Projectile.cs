using System;
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float speed = 10f;
    public Vector3 direction;

    /// <summary>
    /// delegate declaration of destroyed field.
    /// Called when laser is destroyed. 
    /// </summary>
    public Action destroyed;

    private void Update()
    {
        // A direction that is not unit length scales the effective speed.
        transform.position += direction * speed * Time.deltaTime;
    }

     /// <summary>
     /// Any 2D trigger contact ends the projectile, with no layer check.
     /// </summary>
     private void OnTriggerEnter2D(Collider2D other)
    {
        if (destroyed != null)
        {
            destroyed();
        }
        
        Destroy(this.gameObject);
    }
}
