/*
 * Lets an enemy shoot: FredFirefunction logs, plays this object's AudioSource, spawns one bullet
 * at spawnPoint with no rotation and shows the muzzle object. Start caches this object's Animator
 * and the Player-tagged object's Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class FredSilentHandler : MonoBehaviour {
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
    public void FredFirefunction()
    {
        print("Fred Fire Function Called");
        // The enemy needs an AudioSource here, or this call throws.
        GetComponent<AudioSource>().Play();
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
		muzzle.SetActive(true);
	}
}
