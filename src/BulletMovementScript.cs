/*
 * Moves a spawned bullet toward the object named "target" and, on hitting the Player, plays a
 * sound, shows the first child of the gamecanvas-tagged object and drains the health bar image by
 * an amount set by the level. A bullet that hits nothing removes itself after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletMovementScript : MonoBehaviour
{
    GameObject target;
    GameObject phealth;
    float hitamount;

    GameObject canvas;
    // Use this for initialization
    void Start()
    {
        target = GameObject.Find("target");
        phealth = GameObject.Find("PlayerHealth");
        canvas = GameObject.FindGameObjectWithTag("gamecanvas");
        // Levels 1 to 4 pick their own damage, and any other level number falls back to 2.
        switch (LevelHandler.LevelNumber)
        {
            case 1:
                hitamount = 4;
                break;
            case 2:
                hitamount = 4f;
                break;
            case 3:
                hitamount = 7f;
                break;
            case 4:
                hitamount = 1.3f;
                break;
            default:
                hitamount = 2;
                break;
        }
        Destroy(this.gameObject,1f);

    }



    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 30f);
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player"))
        
        {
            GetComponent<AudioSource>().Play();
            canvas.transform.GetChild(0).gameObject.SetActive(true);
            // For example, level 3 with a 0.02 s frame takes 7 × 0.02 = 0.14 off the fill, which
            // Image keeps within 0 to 1.
            phealth.GetComponent<Image>().fillAmount -= hitamount * Time.deltaTime;

          

            Destroy(this.gameObject);
        }
        
    }
}
