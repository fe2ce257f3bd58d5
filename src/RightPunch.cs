/*
 * When the player's punch collider enters an enemy while MyAnimationsHandler.punchoccured is set,
 * it plays a hit sound and a hit reaction and lowers that enemy's health.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightPunch : MonoBehaviour
{
    public Animator Myanim;
    GameObject enemy;
    void Start()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");
    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy") && MyAnimationsHandler.punchoccured)
        {
            // Clearing the flag first makes one punch register as a single hit on an ordinary
            // enemy.
            MyAnimationsHandler.punchoccured = false;
            GameObject.Find("SpiderPunchSound").GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Animator>().Play("hitReaction");
            other.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
        }
        else if (other.gameObject.CompareTag("octavious") && MyAnimationsHandler.punchoccured)
        {
            GameObject.Find("SpiderKickSound").GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Animator>().Play("HitReaction");
            // The boss shares the EnemyHealth bar, and the loss scales with frame time, e.g. 4 ×
            // 0.02 s = 0.08 of the bar at 50 fps.
            GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount -= 4 * Time.deltaTime;

        }
    }
}
