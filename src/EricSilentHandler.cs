/*
 * Lets an enemy shoot: EricFireFunction logs a message, spawns one bullet at spawnPoint with no
 * rotation and shows the muzzle object. Start caches this object's Animator and the Animator of
 * the Player-tagged object, which must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class EricSilentHandler : MonoBehaviour
{

        public Transform spawnPoint;
        public GameObject bullet;
        public GameObject muzzle;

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
    public void EricFireFunction()
    {
        print("Eric Fire is Calling");

        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
		muzzle.SetActive(true);
	}
}
