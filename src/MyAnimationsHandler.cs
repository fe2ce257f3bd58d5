/*
 * Handles the player's combat and movement, from UI buttons or the P, K, T and F keys. Kick and
 * Punch play attack clips and raise the static KickOccured or punchoccured flags for 2 seconds,
 * and trigger scripts such as KickScript and PlayerKick read those flags to apply damage. Holding
 * fire turns the player with the camera and, every 0.5 seconds, raycasts from the camera up to 500
 * units. A hit damages an Enemy through IndividualEnemyHealth or the octavious boss through the
 * EnemyHealth image. Update also locks the punch and kick buttons while their clips play, and
 * lifts the player while Up is held in flight.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;


public class MyAnimationsHandler : MonoBehaviour
{
    /// <summary>
    /// Read by other scripts' trigger handlers; falseEverything clears both 2 s after an attack.
    /// </summary>
    public static bool KickOccured;
    public static bool punchoccured;

    public GameObject mycamera;
    public GameObject Player;
    public Button kick;
    public Button punch;
    float nextfire;
    public GameObject crossHair;

    public Transform spwanPoint;
    public GameObject muzzle;
    public GameObject hitParticles;
    public GameObject web;

    /// <summary>
    /// True between Fire and NoFire; Update shoots only while it is set.
    /// </summary>
    bool firetrue = false;
    Animator anim;
    float fireRate = 0.5f;
    /// <summary>
    /// Alternates between 0 and 1 to pick the right or left punch.
    /// </summary>
    int num;
    bool goUp = false;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame

    void Update()
    {

        if(goUp == true)
        {
            // Lifts 3 units per frame while held, so climb speed follows frame rate: at 60 fps
            // that is 180 units per second.
            Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 3f, Player.transform.position.z);
        }

        Vector3 fwd = mycamera.transform.TransformDirection(Vector3.forward);
        if (firetrue == true)
        {
            transform.rotation = mycamera.transform.rotation;
        }

        if (firetrue == true)
        {

            // nextfire allows one shot per fireRate. Holding F for 2 s fires at 0, 0.5, 1.0, 1.5
            // and 2.0 s.
            if (Time.time >= nextfire)
            {
                nextfire = Time.time + fireRate;
                Instantiate(muzzle, spwanPoint.position, Quaternion.identity);
                GetComponent<AudioSource>().Play();
                RaycastHit hit;

                // The ray starts at the camera rather than spwanPoint, so hits follow the
                // crosshair. The muzzle flash and sound play even when nothing is hit.
                if (Physics.Raycast(mycamera.transform.position, fwd, out hit, 500f))
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        Instantiate(hitParticles, hit.point, Quaternion.identity);
                        hit.collider.gameObject.GetComponent<Animator>().Play("hitReaction");
                        hit.collider.gameObject.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();

                    }

                    else if(hit.collider.gameObject.CompareTag("octavious"))
                    {
                        Instantiate(hitParticles, hit.point, Quaternion.identity);
                        hit.collider.gameObject.GetComponent<Animator>().Play("hitReaction");
                        // Each shot removes 0.025 of the boss bar, so 40 hits empty a full bar.
                        GameObject.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.025f;
                    }

                }
            }

        }

        // Checks layer 0 state names; each button re-enables as soon as the animator leaves those
        // states.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("RightPunch") || anim.GetCurrentAnimatorStateInfo(0).IsName("LeftPunch"))
        {
            punch.interactable = false;

        }
        else
        {
            punch.interactable = true;
        }

        if (anim.GetCurrentAnimatorStateInfo(0).IsName("RightKick") || anim.GetCurrentAnimatorStateInfo(0).IsName("LeftKick"))
        {
            kick.interactable = false;

        }
        else
        {
            kick.interactable = true;
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            Punch();
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
           Kick();
        }

        if (Input.GetKeyDown(KeyCode.T))
        {

            anim.Play("ThrowWeb");
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            Fire();
        }

        if (Input.GetKeyUp(KeyCode.F))
        {
            NoFire();
        }
    }

    // To Kick
    public void Kick()
    {
        if (PlayerHealthHandler.isDead == false)
        {
            KickOccured = true;

            // falseEverything clears both attack flags 2 s later.
            Invoke("falseEverything", 2.0f);
            Player.GetComponent<Animator>().Play("RightKick");
        }
    }

    //To Punch
    public void Punch()
    {

        if (PlayerHealthHandler.isDead == false)
        {
            print("punch function is calling");
            punchoccured = true;

            Invoke("falseEverything", 2.0f);

            ///num is used for swicing between Left Punch and Right Punch
            if (num < 1)
            {
                Player.GetComponent<Animator>().Play("RightPunch");

            }
            else
            {
                Player.GetComponent<Animator>().Play("LeftPunch");
            }

            // num goes 0→1→0, so the first punch is right, the second left and the third right
            // again.
            num = num + 1;
            if (num > 1)
            {
                num = 0;
            }
        }

    }


    /// Aiming is used for firing
    public void Fire()
    {
        if (PlayerHealthHandler.isDead == false)
        {
            firetrue = true;

            crossHair.SetActive(true);
            anim.SetBool("nofire", false);
            // Zeroes the camera pitch so aiming starts level, keeping yaw and roll.
            mycamera.transform.rotation = Quaternion.Euler(0f, mycamera.transform.eulerAngles.y, mycamera.transform.eulerAngles.z);

            transform.rotation = mycamera.transform.rotation;

            // Smoothing stays off while aiming, and NoFire turns it back on.
            mycamera.GetComponent<TPCamera>().useSmooth = false;

            Player.GetComponent<Animator>().Play("Fire");

        }
    }

    public void NoFire()
    {
        firetrue = false;
        mycamera.GetComponent<TPCamera>().useSmooth = true;

        crossHair.SetActive(false);
        anim.SetBool("nofire", true);
    }

  

    /// All animations and attacks falsed again
    void falseEverything()
    {
        punchoccured = false;
        KickOccured = false;
    }

    public void Up()
    {
        if(GetComponent<Animator>().GetBool("fly") == true)
        {
            goUp = true;
        }
    }

    public void UpStop()
    {
        goUp = false;
    }

    // Turns flight on and off.
    public void Fly()
    {
        // Up lifts the player only while this flag is true.
        anim.SetBool("fly", !anim.GetBool("fly"));
    }

    public void ThrowWeb()
    {
        anim.Play("ThrowWeb");
    }

    /// Animation event of the ThrowWeb clip: the web leaves spwanPoint the way the player faces.
    void WebThrow()
    {
        Instantiate(web, spwanPoint.position, transform.rotation);
    }
}
