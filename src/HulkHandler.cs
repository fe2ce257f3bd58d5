/*
 * Controls a melee enemy that starts by damaging a passenger bus every 2 seconds and switches to
 * chasing the player once called is cleared. While called is true and left is false, Update calls
 * busController.ReduceBusHealth on a timer. When called is false, the enemy walks toward the
 * player unless the player is flying or EnemyHealthHandler.EnemyDead is set. Touching the player
 * sets left, which ends the bus damage, and starts ActionJulk repeating to play RightHook; playing
 * spaces the punches out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HulkHandler : MonoBehaviour
{
    public GameObject PassengerBus;
    public GameObject Player;
    public float MoveSpeed;
    public float dist;
    /// <summary>
    /// Static, so every instance shares it. It is true while the enemy attacks the bus or punches,
    /// and IdleJulk is what sets it back to false.
    /// </summary>
    public static bool called;
    public static bool isdead;

    float rate=2f;
    float starttime;
    bool left;
    bool playing;
    // Start is called before the first frame update
    void Start()
    {
        isdead = false;
        called = true;
        EnemyHealthHandler.EnemyDead = false;
        PlayerHealthHandler.isDead= false;
    }

    // Update is called once per frame
    void Update()
    {

        if(called && Time.time>starttime && left== false )
        {
            // starttime starts at 0, so the first bus hit lands on the first frame, and the rest
            // follow every rate (2) seconds.
            starttime = Time.time + rate;
            PassengerBus.GetComponent<busController>().ReduceBusHealth();
            print("TIme functionis Calling");
        }

        if (called == false && EnemyHealthHandler.EnemyDead == false && Player.GetComponent<Animator>().GetBool("fly")== false)
            {
                transform.LookAt(Player.transform);
                // MoveSpeed is a distance per frame, not per second, so the chase speed follows
                // the frame rate.
                transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, MoveSpeed);
            }

         else if (EnemyHealthHandler.EnemyDead == true)
            {
                CancelInvoke("ActionJulk");
            
            }
       
        
    }

    IEnumerator HulkIntelligence()
    {
        // Repeats come every 3 s but playing blocks them for 5 s. Punches start at 0.5 s, the tick
        // at 3.5 s is skipped, and the next punch comes at 6.5 s, so one every 6 s.
        playing = true;
        transform.LookAt(Player.transform);
        GetComponent<Animator>().Play("RightHook");

        yield return new WaitForSeconds(5f);
        playing = false;
    }
        
    void OnTriggerEnter(Collider other)
    {
        if (called == false && (EnemyHealthHandler.EnemyDead == false && PlayerHealthHandler.isDead == false))
        {
            if (other.gameObject.CompareTag("Player"))
            {
                left = true; 

                print("TriggerEnter is Callling");
                CancelInvoke("ActionJulk");
                // Cancelling first keeps a second trigger entry from stacking another repeat. The
                // first punch comes after 0.5 s, then every 3 s.
                InvokeRepeating("ActionJulk", 0.5f, 3f);


            }
        }

    }

    void ActionJulk()
    {
        called = true;
        if (!playing)
        {
            StartCoroutine(HulkIntelligence());
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (EnemyHealthHandler.EnemyDead==false && (EnemyHealthHandler.EnemyDead ==false && PlayerHealthHandler.isDead == false))
        {
            if (other.gameObject.CompareTag("Player"))
            {
            }
        }

    }
   

    /// <summary>
    /// Clearing called turns on the chase branch in Update.
    /// </summary>
    void IdleJulk()
    {
        called = false;
        GetComponent<Animator>().Play("idle");
    }
}
