/*
 * Controls an enemy with HulkHandler's flow but aimed at a school bus. While called is true and
 * left is false, it damages the bus every 2 seconds. Once IdleJulk clears called, it walks toward
 * the player at the player's height. Touching the player sets left and called, which ends the bus
 * damage, and starts ActionJulk repeating to play RightHook. Its static called and isdead are its
 * own, but it shares EnemyHealthHandler.EnemyDead and PlayerHealthHandler.isDead with the other
 * scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LizardController : MonoBehaviour
{
    public GameObject Player;
    public float MoveSpeed;
    public float dist;
    public static bool called;
    public static bool isdead;

    public GameObject SchoolBus;
    float rate = 2f;
    float starttime;
    bool left;
    bool playing;

    // Start is called before the first frame update
    void Start()
    {
        isdead = false;

        called =true;

        EnemyHealthHandler.EnemyDead = false;
        PlayerHealthHandler.isDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (called && Time.time > starttime && left == false)
        {
            // starttime starts at 0, so the first bus hit comes on the first frame and later ones
            // every 2 s.
            starttime = Time.time + rate;
            SchoolBus.GetComponent<schoolBusHandler>().ReduceBusHealth();
            print("TIme functionis Calling");
        }

        if (called == false && EnemyHealthHandler.EnemyDead == false && Player.GetComponent<Animator>().GetBool("fly") == false)
        {
            transform.LookAt(Player.transform);
            // Copies the player's height before stepping, so the MoveTowards step is horizontal
            // and the enemy stays level with the player.
            transform.position = new Vector3(transform.position.x, Player.transform.position.y, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, MoveSpeed);
        }
        else if (EnemyHealthHandler.EnemyDead == true)
        {
            CancelInvoke("ActionJulk");

        }
        
    }

    IEnumerator HulkIntelligence()
    {
        playing = true;
        transform.LookAt(Player.transform);
        GetComponent<Animator>().Play("RightHook");

        // Punches are tried every 3 s and locked for 7 s. A punch at 0.5 s blocks the ticks at 3.5
        // and 6.5 s, and the next lands at 9.5 s, so one every 9 s.
        yield return new WaitForSeconds(7f);
        playing = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (called == false && (EnemyHealthHandler.EnemyDead == false && PlayerHealthHandler.isDead == false))
        {
            if (other.gameObject.CompareTag("Player"))
            {
                left = true;
                // Setting called now, not only in ActionJulk 0.5 s later, stops the chase during
                // that delay and keeps this branch from running again on re-entry.
                called = true;
                
                print("TriggerEnter is Callling");
                CancelInvoke("ActionJulk");
                InvokeRepeating("ActionJulk", 0.5f, 3f);


            }
        }

    }

    void ActionJulk()
    {
        called = true;
        
        if(!playing)
        {
            StartCoroutine(HulkIntelligence());
        }
        

    }

    void OnTriggerExit(Collider other)
    {
        if (EnemyHealthHandler.EnemyDead == false && (EnemyHealthHandler.EnemyDead == false && PlayerHealthHandler.isDead == false))
        {
            if (other.gameObject.CompareTag("Player"))
            {
            }
        }

    }


    void IdleJulk()
    {
        // Clearing called turns on the chase in Update.
        called = false;
        GetComponent<Animator>().Play("idle");
    }
}
