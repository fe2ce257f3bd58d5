using UnityEngine;
using UnityEngine.UI;

public class PunchScript : MonoBehaviour
{

    public Animator myanim;
    private float nexthit, hitrate = 2f;

    void Start()
    {

    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            // Contact hurts the player only while the base layer is in RightHook or UpperCut, and
            // at most once every hitrate (2 s).
            if(Time.time > nexthit && (myanim.GetCurrentAnimatorStateInfo(0).IsName("RightHook") || myanim.GetCurrentAnimatorStateInfo(0).IsName("UpperCut")))
            {

                nexthit = Time.time + hitrate;
                GameObject.Find("MonsterPunchSound").GetComponent<AudioSource>().Play();
                other.GetComponent<Animator>().SetTrigger("HitReaction");
                // Damage depends on frame time: at 60 fps, 3 × 1/60 takes 0.05 off the bar.
                GameObject.Find("PlayerHealth").GetComponent<Image>().fillAmount -= 3 * Time.deltaTime;
                print("Player Hitted");
            }
        }
    }
}
