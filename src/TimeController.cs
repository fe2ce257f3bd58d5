/*
 * Runs a level countdown of 180 seconds, or 600 on level 4, that pauses while the player is dead
 * or the level is completed, shows it with one decimal, and opens the time-up panel at zero while
 * the enemy lives.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
    public GameObject timeUpPane;
    public Text timetext;
    public GameObject map;

    private float time = 180;

    void Start()
    {
       
        if(LevelHandler.LevelNumber == 4)
        {
            time = 600;
        }
    }
    void Update()
    {
        
        if(!(PlayerHealthHandler.isDead) && !(GamePlayMenuHandler.isCompleted ))
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
        }
        timetext.text = time.ToString("F1");
        // This is checked every frame, so the panel is re-activated for as long as the condition
        // holds.
        if (time <= 0 && !(EnemyHealthHandler.EnemyDead))
        {
            TimeUpFunction();
        }
    }
    public void TimeUpFunction()
    {
        print("timeup is calling");
        map.SetActive(false);
        timeUpPane.SetActive(true);
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.heroaction");
    }


}
