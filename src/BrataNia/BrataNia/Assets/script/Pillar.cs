using System;
using UnityEngine;

public class Pillar : MonoBehaviour
{
    /// <summary>
    /// Raised when the pillar is hit by a fireball.
    /// </summary>
    public Action broken;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("FireBall"))
        {
            if (broken != null)
            {
                broken();
            }
            Destroy(this.gameObject);
            // Destroy waits until the frame ends, so deactivating now stops further trigger
            // callbacks.
            gameObject.SetActive(false);
        }
    }
}
