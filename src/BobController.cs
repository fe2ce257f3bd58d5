/*
 * Makes an enemy face the player until the player enters its trigger, then attack on a repeating
 * timer. It switches to its death animation once the shared EnemyDead flag is set. Start resets
 * the static death flags that the health handlers also use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BobController : MonoBehaviour
{
    public GameObject Player;
    public float MoveSpeed;
    public float dist;

    private bool called;
    public static bool isdead;
    private bool playing;

    void Start()
    {
        isdead = false;

       EnemyHealthHandler.EnemyDead = false;
       PlayerHealthHandler.isDead = false; 
    }

    // Update is called once per frame
    void Update()
    {
        // Turning stops for good after the first attack sets called. It also pauses while the
        // player's Animator has fly set.
        if (called == false && EnemyHealthHandler.EnemyDead == false && !Player.GetComponent<Animator>().GetBool("fly"))
        {
            transform.LookAt(Player.transform);
        }
        else if (EnemyHealthHandler.EnemyDead)
        {
            // Cancels the repeating schedule so no further attack can begin after death.
            CancelInvoke("ActionJulk");
            GetComponent<Animator>().Play("Death");
        }
    }

    /// <summary>
    /// playing stays true for 7 seconds. With ActionJulk due at 0.5, 3.5, 6.5 and 9.5 seconds, the
    /// calls at 0.5 and 9.5 start punches and the two between are skipped.
    /// </summary>
    IEnumerator HulkIntelligence()
    {
        playing = true;
        transform.LookAt(Player.transform);
        GetComponent<Animator>().Play("RightHook");
        yield return new WaitForSeconds(7f);
        playing = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (called == false && EnemyHealthHandler.EnemyDead == false && PlayerHealthHandler.isDead == false)
        {
            if (other.gameObject.CompareTag("Player"))
           {
                print("TriggerEnter is Callling");
                    // First attack attempt after 0.5 seconds, then every 3 seconds.
                    InvokeRepeating("ActionJulk", 0.5f, 3f);
            }
        }
    }

    void ActionJulk()
    {
        called = true;
        if (playing == false)
        {
            StartCoroutine(HulkIntelligence());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(EnemyHealthHandler.EnemyDead == false && PlayerHealthHandler.isDead == false)
        if (other.gameObject.CompareTag("Player"))
        {
        }
    }

    void IdleJulk()
    {
        called = false;
        GetComponent<Animator>().Play("idle");
    }
}
