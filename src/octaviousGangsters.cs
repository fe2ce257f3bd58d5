/*
 * Drives a gunman that walks a spline: the player entering its trigger stops the spline and
 * enables firing, and leaving restores walk speed 8 and disables it. Update plays Fire at most
 * every 2 seconds while both sides are alive and the player is not flying.
 */
using UnityEngine;

public class octaviousGangsters : MonoBehaviour
{
    public GameObject bullet;
    public Transform spawnPoint;
    public GameObject muzzle;
    private bool fire;
    private float nextfire;
    private GameObject player;
    private Animator anim, panim;
    private float fireRate = 2;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        panim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    void Update()
    {
        if (fire && Time.time > nextfire && !(GetComponent<IndividualEnemyHealth>().isDead) && !(PlayerHealthHandler.isDead) && !panim.GetBool("fly"))
        {
            transform.LookAt(player.transform);
            nextfire = fireRate + Time.time;
            anim.Play("Fire");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Setting the spline speed to zero holds the gunman in place while it shoots.
            GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 0f;
            fire = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            anim.Play("Walk");
            GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed = 8f;
            fire = false;
        }
    }
    /// <summary>
    /// Nothing in this class calls this method; it plays the shot sound, spawns bullet at
    /// spawnPoint with no rotation, and shows muzzle.
    /// </summary>
    public void OctaviousGangsterFire()
    {
        print("Robber Fire Called");
        GetComponent<AudioSource>().Play();

        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
        muzzle.SetActive(true);
    }
}
