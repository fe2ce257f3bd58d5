/*
 * Applies kick damage like KickScript, but first tells physics to ignore collisions between its
 * own collider and the Enemy-tagged object's SphereCollider. An Enemy hit while KickOccured is set
 * plays hitReaction and takes one ReduceEnemyHealth call. The octavious boss plays a kick sound
 * and loses part of the EnemyHealth bar.
 */
using UnityEngine;

public class PlayerKick : MonoBehaviour
{
    GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        // FindGameObjectWithTag returns a single object, so only that enemy is excluded, and it
        // must carry a SphereCollider.
        Physics.IgnoreCollision(enemy.GetComponent<SphereCollider>(), GetComponent<Collider>());

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Enemy") == true && MyAnimationsHandler.KickOccured == true)
        {
            other.gameObject.GetComponent<Animator>().Play("hitReaction");
            other.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();

        }

        else if (other.gameObject.CompareTag("octavious") == true && MyAnimationsHandler.KickOccured == true)
        {
            GameObject.Find("SpiderKickSound").GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Animator>().Play("HitReaction");
            // Frame-scaled damage: at 60 fps, about 0.067 of the bar per contact.
            GameObject.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount -= 4f * Time.deltaTime;

        }
    }
}
