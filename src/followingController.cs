using UnityEngine;

/// <summary>
/// The zone around the gangsters. istrigger tells them whether the player is inside it.
/// </summary>
public class followingController : MonoBehaviour
{
    public static bool istrigger;

    void Start()
    {
        // The static flag outlives the scene, so it is cleared on each load.
        istrigger = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            istrigger = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            istrigger = false;
        }
    }
}
