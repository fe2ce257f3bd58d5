/*
 * Stops a vehicle that follows a spline while the player is inside its trigger and resumes it at
 * speed 30 when the player leaves; physical collisions with the player's BoxCollider are ignored.
 */
using UnityEngine;

public class trafficController : MonoBehaviour
{
    public GameObject player;

    void Start()
    {
        Physics.IgnoreCollision(player.GetComponent<BoxCollider>(), GetComponent<Collider>());
    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            
            GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 0f;
            
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 30f;
        }
    }
}
