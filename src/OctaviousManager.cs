/*
 * Controls a boss that stays inert until GamePlayMenuHandler.activateOctavious is raised. On the
 * first frame it sees the flag, it enables its NavMeshAgent and capsule collider and hides the
 * cube object. After that, at most every 0.5 seconds, it sets the agent's destination to the
 * player and plays its Fire clip, as long as neither side is dead and the player is not flying.
 * OcatviousFire spawns the bullet, muzzle effect and sound at spawnPoint.
 */
using UnityEngine;
using UnityEngine.AI;

public class OctaviousManager : MonoBehaviour
{
    GameObject player;
    Animator panim;
    Animator anim;
    public GameObject bullet;
    public Transform spawnPoint;
    bool activated =false;
    public GameObject cube;


    NavMeshAgent agent;

    public GameObject muzzle;

    float fireRate=0.5f;
    float nextfire;

    // Start is called before the first frame update
    void Start()
    {
        PlayerHealthHandler.isDead = false;
        player = GameObject.FindGameObjectWithTag("Player");
        panim = player.GetComponent<Animator>();

        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();

    }

    // Update is called once per frame
    void Update()
    {
        // Faces the player every frame, even before activation.
        transform.LookAt(player.transform);
        if (GamePlayMenuHandler.activateOctavious == true && activated == false)
        {
            // activated makes this setup run once. Because the branches are if/else, the first
            // chase step comes on the next frame.
            agent.enabled = true;
            activated = true;
            cube.SetActive(false);
            GetComponent<CapsuleCollider>().enabled = true;
        }

        else if (activated == true && Time.time>nextfire && EnemyHealthHandler.EnemyDead==false && PlayerHealthHandler.isDead==false && panim.GetBool("fly")==false)
        {
            agent.SetDestination(player.transform.position);

           
            // A new Fire animation and destination update happen at most every fireRate (0.5 s).
            nextfire = fireRate + Time.time;
            anim.Play("Fire");
        }
    }

    public void OcatviousFire()
    {
        
        // Spawned with identity rotation, so the bullet starts aligned to world axes rather than
        // to the boss's facing.
        Instantiate(bullet, spawnPoint.transform.position, Quaternion.identity);
        GetComponent<AudioSource>().Play();
        Instantiate(muzzle, spawnPoint.transform.position, Quaternion.identity);

    }
}
