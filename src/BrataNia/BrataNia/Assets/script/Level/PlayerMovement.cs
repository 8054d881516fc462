/*
 * Reads keyboard and mouse input each frame: WASD move the object at five units per second along
 * its local axes, F or a left click spawns a projectile, and Escape quits. Each projectile's
 * destroyed callback clears the laser flag that firing sets. A 2D trigger contact with an object
 * tagged pillar or enemy reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    private float speed =5f;
    private bool _laserActive;
    public Projectile spherePrefab;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.W))
        {
            transform.Translate(Vector3.forward*speed*Time.deltaTime);
        }

        if(Input.GetKey(KeyCode.A))
        {
            transform.Translate(Vector3.left*speed*Time.deltaTime); 
        }

        if(Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector3.back*speed*Time.deltaTime); 
        }

        if(Input.GetKey(KeyCode.D))
        {
            transform.Translate(Vector3.right*speed*Time.deltaTime); 
        }
        
        // Fires once per press, so holding the key or button does not repeat.
        if((Input.GetKeyDown(KeyCode.F) || Input.GetMouseButtonDown(0)) )
        {
            fire();
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void fire()
    {
        // The spawn point is 20 units straight above the player in world space.
        var bulletSpawnPos = transform.position + Vector3.up * 20f;
        var projectile = Instantiate(spherePrefab, bulletSpawnPos, Quaternion.identity);

        projectile.destroyed += LaserDestroyed;
        _laserActive =true;
    }

    private void LaserDestroyed()
    {
        _laserActive =false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "pillar" || other.gameObject.tag == "enemy")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

}
