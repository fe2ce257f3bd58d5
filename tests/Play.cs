using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from the main menu, as the example does, and plays typed commands.</summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "hero-tests-playerprefs.txt");
    }

    public static void Start(int unlocked = 0)
    {
        File.Delete(PlayerPrefs.FilePath);
        if (unlocked > 0) PlayerPrefs.SetInt("UnLockLevels", unlocked);
        Time.timeScale = 1f;
        Host.quit = false;
        Host.log.Clear();
        GamePlayMenuHandler.isNext = false;
        Host.Open(0);
        Host.Frame();
    }

    /// <summary>Opens a mission from the menu, lets the briefing type out and closes it.</summary>
    public static void Mission(int level)
    {
        Start(level - 1);
        Run("click MenuHandler Play", "click MenuHandler MissionNumber " + level, "wait 6", "click Briefing okClick", "click MenusHandler Ok");
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Assert.Equal("", Commands.Do(line));
    }

    /// <summary>Empties an enemy's bar through its own code path, one 0.2 hit at a time.</summary>
    public static void Kill(string name)
    {
        IndividualEnemyHealth enemy = Find(name).GetComponent<IndividualEnemyHealth>();
        while (!enemy.isDead) enemy.ReduceEnemyHealth();
    }

    public static float Health(string name) => Find(name).GetComponent<IndividualEnemyHealth>().healthimage.fillAmount;

    public static string Walk(Vector3 to) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "walk {0} {1}", to.x, to.z);

    public static GameObject Find(string name) => GameObject.Find(name);
    public static bool Shown(string name) => Host.Objects.Any(o => o.name == name);
    public static float Bar(string name) => Find(name).GetComponent<UnityEngine.UI.Image>().fillAmount;
    public static bool Logged(string text) => Host.log.Any(l => l.Contains(text));
}
