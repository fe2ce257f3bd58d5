/*
 * Lets an enemy shoot: BarleyFireFunction spawns one bullet at spawnPoint with no rotation and
 * shows the muzzle object, while Start caches this object's Animator and the Animator of the
 * Player-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarleySilentHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject muzzle;
    public GameObject bullet;

    Animator anim;
    Animator panim;
    float fireRate = 4f;
    float nextfire = 0f;

    bool fire = false;
    bool triggerd = false;

    GameObject player;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        panim = player.GetComponent<Animator>();
    }
    public void BarleyFireFunction()
    {
        print("BarleyFireCalled");
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
		// Nothing in this class turns the muzzle back off once it is shown.
		muzzle.SetActive(true);
	}
}
