/*
 * Drives a gangster that walks a Curvy spline until followingController.istrigger turns true, then
 * leaves the spline and runs facing the player. When the player enters his trigger collider,
 * Update plays "Fire" at most once per fireRate seconds while he and the player are alive and the
 * player's "fly" bool is false. GangsterFireFunction does the shot itself: sound, one bullet and
 * the muzzle.
 */
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy.Controllers;

public class GangSterHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject bullet;
    public GameObject muzzle;

    Animator anim;
    Animator panim;
    float fireRate= 4f;
    float nextfire = 0f;

    bool fire = false;
    bool triggerd = false;

    GameObject player;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        panim = player.GetComponent<Animator>();
    }

  
    // Update is called once per frame
    void Update()
    {
        // A shot at 10.0 s sets nextfire to 14.0, so the next one needs Time.time above 14.0.
        if (fire == true && Time.time > nextfire && GetComponent<IndividualEnemyHealth>().isDead==false && PlayerHealthHandler.isDead==false
            &&panim.GetBool("fly")==false)
        {
            transform.LookAt(player.transform);
            nextfire = fireRate + Time.time;
            anim.Play("Fire");
        }

        else if (fire == false && triggerd==false && GetComponent<IndividualEnemyHealth>().isDead==false
            && followingController.istrigger==true && panim.GetBool("fly")==false)
        {
            // The spline is turned off so it no longer moves him while he runs; once the trigger
            // sets fire, the first branch takes over.
            GetComponent<SplineController>().enabled = false;
            transform.LookAt(player.transform);
            anim.Play("Run");
        }

        // A dead gangster stays where he fell.
        else if (followingController.istrigger==false && GetComponent<IndividualEnemyHealth>().isDead==false)
        {
            // Between shots the first branch is skipped, so while istrigger is false this branch
            // runs and the spline moves him again.
            anim.Play("Walk");
            GetComponent<SplineController>().enabled = true;
        }
  

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            fire = true;
            triggerd = true;
            GetComponent<SplineController>().enabled = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Leaving range only clears the flags; Update's later branches restart the run or the
            // walk.
            fire = false;
            triggerd = false;
            
          
        }
    }

    public void GangsterFireFunction()
    {
        print("Gangseter Fire Called");
        GetComponent<AudioSource>().Play();
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
		muzzle.SetActive(true);

	}
}
