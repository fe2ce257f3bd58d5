/*
 * Ends the level when the player touches this object after GamePlayMenuHandler.allkilled turns
 * true: it marks the level completed, calls LevelCompletedFunction on MenusHandler, and hides
 * itself.
 */
using UnityEngine;

public class touchGirl : MonoBehaviour
{
    private bool finished;
    private GameObject player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Physics.IgnoreCollision(player.GetComponent<BoxCollider>(), GetComponent<Collider>());
    }
    void Update()
    {
        if (GamePlayMenuHandler.allkilled)
        {
            // finished stays true once set, even if allkilled later resets.
            finished = true;
        }
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player") && finished)
        {
            GamePlayMenuHandler.isCompleted = true;
            GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().LevelCompletedFunction();
            gameObject.SetActive(false);
        }
    }



}
