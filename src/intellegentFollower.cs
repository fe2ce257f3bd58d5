/*
 * Makes an enemy chase and shoot the player: within 200 units it leaves its spline path for
 * NavMesh pursuit, and inside the agent's stopping distance it halts, faces the player and plays
 * Fire at most every fireRate (2) seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class intellegentFollower : MonoBehaviour
{
    private float distance;
    GameObject player;
    NavMeshAgent agent;
    bool fire;
    float fireRate = 2;
    float nextfire;
    Animator anim, panim;

    void Start()
    {
        // Resets the shared player-dead flag at scene start, because static fields persist across
        // scene loads.
        PlayerHealthHandler.isDead = false;
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        panim = player.GetComponent<Animator>();

    }

    void Update()
    {
        distance = Vector3.Distance(transform.position, player.transform.position);


        if (distance <= 200 && !GetComponent<IndividualEnemyHealth>().isDead)
        {
            if (GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>()) GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
            // The agent is re-enabled every frame in range because the stop branch below disables
            // it.
            GetComponent<NavMeshAgent>().enabled = true;
            agent.SetDestination(player.transform.position);


            if (distance <= agent.stoppingDistance)
            {
                GetComponent<NavMeshAgent>().enabled = false;
                print("distance is less than stopping distance");
                // Firing is skipped while the player's animator has fly set or while either side
                // is dead.
                if (Time.time > nextfire && !(GetComponent<IndividualEnemyHealth>().isDead) && !(PlayerHealthHandler.isDead) && !panim.GetBool("fly"))
                {

                    transform.LookAt(player.transform);
                    nextfire = fireRate + Time.time;
                    anim.Play("Fire");
                }
            }
            else
            {
                if (!(GetComponent<IndividualEnemyHealth>().isDead))
                {
                    anim.Play("Run");
                }
            }
        }
    }
}
