/*
 * Treats an Image's fill as enemy health. When the fill reaches zero, it marks the enemy dead once
 * and removes the octavious-tagged object's Rigidbody and NavMeshAgent. It also disables that
 * object's collider and plays its Death animation. Four seconds later it hides the map and shows
 * the congratulations panel. BobController reads the static EnemyDead flag.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthHandler : MonoBehaviour
{
    private bool called;
    public static bool EnemyDead;
    public GameObject LevelCompleted;
    public  AnimatorControllerParameter deathAnimator;
    public GameObject map;
    public GameObject CongratsPanel;

    // Start is called before the first frame update
    void Start()
    {
        called = false;
        EnemyDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        // called limits this block to the first frame the fill is zero or below.
        if (GetComponent<Image>().fillAmount <= 0 && !called)
        {
            called = true;
            print("Health is zero");
            EnemyDead = true;
            if (GameObject.FindGameObjectWithTag("octavious").GetComponent<Rigidbody>())
                Destroy(GameObject.FindGameObjectWithTag("octavious").GetComponent<Rigidbody>());

            if (GameObject.FindGameObjectWithTag("octavious").GetComponent<NavMeshAgent>())
                Destroy(GameObject.FindGameObjectWithTag("octavious").GetComponent<NavMeshAgent>());

            GameObject.FindGameObjectWithTag("octavious").GetComponent<CapsuleCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("octavious").GetComponent<Animator>().Play("Death");
            Invoke("LevelCompletedFunction", 4f);

        }

    }

    void LevelCompletedFunction()
    {
        map.SetActive(false);
        CongratsPanel.SetActive(true);
    }
}
