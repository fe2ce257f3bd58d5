/*
 * Runs the main menu. Start initializes Heyzap, caches a Chartboost interstitial and shows a top
 * banner. It also reopens level selection when GamePlayMenuHandler.isNext is set and unlocks level
 * buttons up to the stored progress. MissionNumber stores the chosen level in the static
 * LevelNumber, which the gameplay scene reads, and loads build scene 1. The other methods handle
 * panel, exit, rating and store buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;
using ChartboostSDK;

public class LevelHandler : MonoBehaviour
{
    /// <summary>
    /// The 1-based level chosen here. It is static so it survives the load into gameplay, where it
    /// indexes arrays as LevelNumber - 1.
    /// </summary>
    public static int LevelNumber;
    public GameObject MainMenuPanel;
    public GameObject selectionPanel;
    public GameObject LoadingPanel;
    public Button[] levelButtons;
    public GameObject exitpanel;
  

    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        CBExternal.cacheInterstitial(CBLocation.Default);

        HZBannerShowOptions showOptions = new HZBannerShowOptions();
        showOptions.Position = HZBannerShowOptions.POSITION_TOP;
        HZBannerAd.ShowWithOptions(showOptions);

        if (GamePlayMenuHandler.isNext)
        {
            selectionPanel.SetActive(true);

        }

        // Button i is level i+1 and UnLockLevels is the highest finished level, so the loop opens
        // one beyond it: with UnLockLevels 2, buttons 0–2 open. The Length bound keeps full
        // progress from indexing past the array.
        for(int i=0; i<= PlayerPrefs.GetInt("UnLockLevels") && i < levelButtons.Length; i++)
        {
            // Each unlocked button also hides its first child.
            levelButtons[i].transform.GetChild(0).gameObject.SetActive(false);
            levelButtons[i].interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MissionNumber(int LevelNum)
    {
        LevelNumber = LevelNum;

        selectionPanel.GetComponent<AudioSource>().Play();
        LoadingPanel.SetActive(true);
        // Loads by build index, while Ok and GamePlayMenuHandler.Restart load NewGamePlay by name.
        SceneManager.LoadScene(1);

    }

    //Continue and load scene play after watch Video
    public void Ok()
    {
        SceneManager.LoadScene("NewGamePlay");
    }

    public void Back()
    {
        selectionPanel.SetActive(false);
        HZInterstitialAd.Show();
    }

    public void Play()
    {
        MainMenuPanel.GetComponent<AudioSource>().Play();
        selectionPanel.SetActive(true);
    }

    public void Exit()
    {
        
        MainMenuPanel.GetComponent<AudioSource>().Play();
        exitpanel.SetActive(true);
    }

    public void Yes()
    {
        if (HZIncentivizedAd.IsAvailable())
        {

            HZIncentivizedAd.Show();

        }
        // Quit runs right after Show without waiting for the ad.
        Application.Quit();
    }

    public void NO()
    {
        HZInterstitialAd.Show();
        MainMenuPanel.GetComponent<AudioSource>().Play();
        exitpanel.SetActive(false);
    }

    public void RateUs()
    {
        MainMenuPanel.GetComponent<AudioSource>().Play();
        Application.OpenURL("https://store.example/apps/details?id=com.example.ropehero");
    }

    public void More()
    {
        MainMenuPanel.GetComponent<AudioSource>().Play();
        Application.OpenURL("https://store.example/apps/developer?id=Example+Studio");

    }


}
