/*
 * A projectile that flies straight along its own forward axis, removes itself after 0.8 seconds,
 * and on any collision spawns a short-lived effect and destroys itself. Objects tagged "Enemy"
 * keep their health on their own IndividualEnemyHealth. The "octavious" target's health is a
 * shared scene Image named "EnemyHealth", reduced by 0.2 per hit. A kill strips movement and
 * physics components, enables a child object and plays "Death".
 */
using UnityEngine;
using UnityEngine.UI;

public class WebMovement : MonoBehaviour
{
    public GameObject effect;
    Rigidbody rb;
    GameObject player;
    GameObject effectinst;
   
    void Start()
    {
        // Timed removal clears shots that hit nothing.
        Destroy(gameObject, 0.8f);
        player = GameObject.FindGameObjectWithTag("Player");
    }
    void Update()
    {
        // Moves 6 units along local forward each frame.
        transform.Translate(Vector3.forward * 6f);
    }
    public void EffectFunction()
    {

    }
    private void OnCollisionEnter(Collision other)
    {
        // Runs for every collision, whatever the tag.
        effectinst = Instantiate(effect, transform.position, Quaternion.identity);
        Destroy(effectinst, 0.5f);
        print("collided");
        
        if (other.gameObject.CompareTag("Enemy"))
        {
            GetComponent<AudioSource>().Play();

            // A hit at fill 0.2 or below kills instead of damaging.
            if (other.gameObject.GetComponent<IndividualEnemyHealth>().healthimage.fillAmount <= 0.2)
            {
                // Removing these components stops the enemy moving and colliding while "Death"
                // plays.
                Destroy(other.gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<CapsuleCollider>());
                Destroy(other.gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>());
                Destroy(other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
                other.gameObject.GetComponent<IndividualEnemyHealth>().isDead = true;
                // Needs at least two children, and a child under the second, or GetChild throws.
                other.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                other.gameObject.GetComponent<Animator>().Play("Death");
                GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().EnemyCount();
            }
            else
            {
               
                other.gameObject.GetComponent<Animator>().Play("hitReaction");
                // IndividualEnemyHealth decides how much fill a hit removes.
                other.gameObject.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
            }
            Destroy(gameObject);
        }
        else if (other.gameObject.CompareTag("octavious"))
        {
            // Example: a bar at 0.3 drops to 0.1 on one hit, and the next hit kills.
            if (GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount <= 0.2)
            {
                Destroy(other.gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<CapsuleCollider>());
                EnemyHealthHandler.EnemyDead = true;
                // Emptying the bar lets EnemyHealthHandler end the mission, as any other kill does.
                GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount = 0;
                other.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                other.gameObject.GetComponent<Animator>().Play("Death");
            }
            else
            {
                other.gameObject.GetComponent<Animator>().Play("hitReaction");
                GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount -= 0.2f;
            }
            Destroy(gameObject);
        }
        // Also removes the projectile when it hits anything untagged.
        Destroy(gameObject);
    }
}
