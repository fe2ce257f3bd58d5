/*
 * Drives the in-level UI of one mission. Start clears the shared static flags, places the player
 * and enemy icon by LevelHandler.LevelNumber, and shows the first mission panel. Ok then opens the
 * map and that level's mission object. EnemyCount counts kills and either finishes level 1 at once
 * or raises the static allkilled or activateOctavious flags for later levels. The remaining
 * methods are button handlers that toggle the map and Time.timeScale, load scenes and show Heyzap
 * ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;

public class GamePlayMenuHandler : MonoBehaviour
{
    public GameObject PausePanel;
    public GameObject[] Missions;
    public GameObject[] MissionPanels;
    public Sprite[] enemySprites;
    public GameObject Player;
    public Transform[] playerPosition;
    public Image EnemyIndicator;
    public GameObject GameUi;
    public GameObject map;
    /// <summary>
    /// Continue sets this before loading MainMenu, and LevelHandler.Start reads it to open the
    /// level selection panel directly.
    /// </summary>
    public static bool isNext=false;
    public GameObject LevelCompleted;
    /// <summary>
    /// Static, so it survives scene loads; the reset in Start keeps one level's count from carrying
    /// into the next.
    /// </summary>
    public static int EnemiesKilled=0;
    public static bool isCompleted=false;
    public GameObject octhealth;
    public static bool allkilled = false;
    /// <summary>
    /// Raised by EnemyCount in level 4; OctaviousManager polls it to switch on its agent and
    /// collider.
    /// </summary>
    public static bool activateOctavious=false;

    // Start is called before the first frame update
    void Start()
    {
        HZIncentivizedAd.Fetch();
        HZBannerAd.Hide();
        // Statics keep their values across scene loads, so each one is cleared here before the
        // level begins; without this a restart could begin already completed or dead.
        activateOctavious = false;

        isNext = false;
        EnemiesKilled = 0;
        isCompleted = false;
        allkilled = false;
        PlayerHealthHandler.isDead = false;
        EnemyHealthHandler.EnemyDead = false;
        if (LevelHandler.LevelNumber == 4)
        {
            octhealth.SetActive(true);
        }

        // LevelNumber is 1-based and the arrays are 0-based, so level 3 uses playerPosition[2] and
        // enemySprites[2]; each array needs an entry for every level.
        Player.transform.position = playerPosition[LevelHandler.LevelNumber - 1].position;
        EnemyIndicator.sprite = enemySprites[LevelHandler.LevelNumber - 1];
        MissionPanels[0].SetActive(true);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }

    public void Ok()
    {
        MissionPanels[0].SetActive(false);
        map.SetActive(true);
        Missions[LevelHandler.LevelNumber - 1].SetActive(true);
        

    }

    public void EnemyCount()
    {
        // Per-level thresholds: level 1 completes at 3 kills, level 2 sets allkilled at 3, level 3
        // at 2, and level 4 activates Octavious at 11. Any other level number only increments the
        // counter.
        EnemiesKilled = EnemiesKilled + 1;
        switch (LevelHandler.LevelNumber)
        {
            case 1 :
                if (EnemiesKilled >= 3)
                {
                    isCompleted = true;
                    // Because the test is >=, every kill after the third in level 1 calls
                    // LevelCompletedFunction again.
                    LevelCompletedFunction();

                }
                break;

            case 2:
                
                if (EnemiesKilled >=3)
                {
                    allkilled = true;

                }
                break;
            
            case 3:
                if (EnemiesKilled >= 2)
                {
                    allkilled = true;
                }
                break;
            
            case 4:
                if (EnemiesKilled >= 11)
                {
                    activateOctavious = true;
                }
                break;
          

        }

        
    }

    //level Completed

    public void LevelCompletedFunction()
    {
        // UnLockLevels holds the highest level finished so far (GetInt gives 0 when the key is
        // unset). It only rises, so replaying an earlier level keeps later unlocks;
        // LevelHandler.Start reads it to enable buttons.
        if(PlayerPrefs.GetInt("UnLockLevels") < LevelHandler.LevelNumber)
        {
            PlayerPrefs.SetInt("UnLockLevels", LevelHandler.LevelNumber);
        }

        map.SetActive(false);
        LevelCompleted.SetActive(true);
    }

    //Pause Function Clicked 
    public void Pause()
    {
        map.SetActive(false);
        // A timeScale of 0 freezes time-scaled movement and WaitForSeconds; Resume, Restart, Home
        // and Continue each set it back to 1.
        Time.timeScale = 0f;
        PausePanel.SetActive(true);
        HZInterstitialAd.Show();

    }

    /// Resume Clicked.....
    public void Resume()
    {
        map.SetActive(true);
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
        HZInterstitialAd.Show();
    }

    //Restart Load scene agian
    public void Restart()
    {
        // timeScale is global and would leave the loaded scene frozen after a pause.
        Time.timeScale = 1f;
        
        SceneManager.LoadScene("NewGamePlay");

        // LoadScene takes effect at the end of the frame, so this check still runs in the current
        // scene.
        if (HZIncentivizedAd.IsAvailable())
                { 

                    HZIncentivizedAd.Show();

                }
    }

    //Home Loads the mmain menu
    public void Home()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");

            if (HZIncentivizedAd.IsAvailable())
            { 

                HZIncentivizedAd.Show();

                }

    }

    //Continue to next mission
    public void Continue()
    {

        if(HZIncentivizedAd.IsAvailable())
        { 

            HZIncentivizedAd.Show();
            
        }
        GamePlayMenuHandler.isNext = true;
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
    }
}
