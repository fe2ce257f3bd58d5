/*
 * Applies kick damage when this trigger touches an enemy while MyAnimationsHandler.KickOccured is
 * set, a flag that Kick holds for 2 seconds. A regular Enemy takes one ReduceEnemyHealth call and
 * plays HitReaction. The octavious boss instead loses health directly from the EnemyHealth image
 * fill.
 */
using UnityEngine;

public class KickScript : MonoBehaviour
{
    GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Every trigger entry during the 2-second window counts, so a single kick can hit more
        // than once if the collider enters again.
        if (other.gameObject.CompareTag("Enemy") == true && MyAnimationsHandler.KickOccured == true)
        {
            GameObject.Find("SpiderKickSound").GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Animator>().Play("HitReaction");
            other.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
            other.gameObject.GetComponent<Animator>().SetBool("hitted", false);
            

        }

        else if(other.gameObject.CompareTag("octavious") == true && MyAnimationsHandler.KickOccured == true)
        {
            GameObject.Find("SpiderKickSound").GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Animator>().Play("HitReaction");
            // Scaled by frame time: at 60 fps, 4 × 1/60 ≈ 0.067 of the bar per contact.
            GameObject.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount -= 4f * Time.deltaTime;

        }

    }


}
