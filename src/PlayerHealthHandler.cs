/*
 * Watches the health bar Image on this object and acts the first time its fill reaches 0. It sets
 * the static isDead, disables the player's capsule collider and ThirdPersonController, removes any
 * Rigidbody, plays the Dead animation, and shows the level-failed panel 4 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public class PlayerHealthHandler : MonoBehaviour
{
    Image health;
    public GameObject Player;
    public static bool isDead;
    public GameObject LevelFailedPanel;
    /// <summary>
    /// The fill stays at 0 on later frames, so this flag keeps the death sequence from running more
    /// than once.
    /// </summary>
    bool iscalled = false;
    // Start is called before the first frame update
    public GameObject map;
    void Start()
    {
        health = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health.fillAmount <= 0 && iscalled == false)
        {
            iscalled = true;
            isDead = true;
            Player.GetComponent<CapsuleCollider>().enabled = false;
            Player.GetComponent<ThirdPersonController>().enabled = false;

            if(Player.GetComponent<Rigidbody>())
            {
                // Removing the Rigidbody keeps physics from moving the body after its collider is
                // disabled.
                Destroy(Player.GetComponent<Rigidbody>());
            }
            Player.GetComponent<Animator>().SetBool("Dead", true);

            // Waits 4 s of scaled time, giving the death animation time to play before the panel
            // appears.
            Invoke("GameOverFunction", 4f);
        }
    }


    public void GameOverFunction()
    {
        map.SetActive(false);
        LevelFailedPanel.SetActive(true);
    }
}
