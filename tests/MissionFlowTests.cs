/*
 * Walks a mission from the menu into play and back out. It covers the typed briefing, which stops
 * time until dismissed, then the map and the timer shown afterwards, the pause panel with its
 * Resume, Restart and Continue buttons, saved progress after a win, and the time-up panel. Each
 * test begins with Play.Start or Play.Mission for a fresh start and drives the game with typed
 * commands.
 */
using UnityEngine;
using Xunit;

public class MissionFlowTests
{
    [Fact]
    public void MissionStartsWithTheBriefingThenTheMap()
    {
        Play.Start();
        Play.Run("click MenuHandler Play", "click MenuHandler MissionNumber 1", "wait 1");
        Assert.Equal(new Vector3(0, 0, -2).ToString(), Play.Find("Player").transform.position.ToString());
        Assert.Equal("EnemySprite1", Play.Find("EnemyIndicator").GetComponent<UnityEngine.UI.Image>().sprite.name);
        string typed = Play.Find("Briefing").GetComponent<UnityEngine.UI.Text>().text;
        // One second in, the briefing is still typing, so only part of its text is present.
        Assert.InRange(typed.Length, 5, 15);
        Assert.Equal(1f, Time.timeScale);
        Play.Run("wait 5");
        // Five seconds later time must be stopped while the briefing waits to be dismissed.
        Assert.Equal(0f, Time.timeScale);
        Assert.StartsWith("Gangsters", Play.Find("Briefing").GetComponent<UnityEngine.UI.Text>().text);
        Play.Run("click Briefing okClick", "click MenusHandler Ok");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Play.Shown("Map") && Play.Shown("Mission1"));
        Assert.False(Play.Shown("MissionPanel") || Play.Shown("EnemyHealth"));
        Assert.StartsWith("17", Play.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void LevelFourHasTenMinutesAndTheBossBar()
    {
        Play.Mission(4);
        Assert.True(Play.Shown("EnemyHealth"));
        Assert.StartsWith("59", Play.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void PauseFreezesPlayAndItsButtonsLeaveOrGoOn()
    {
        Play.Mission(1);
        Play.Run("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shown("PausePanel"));
        Assert.False(Play.Shown("Map"));
        string frozen = Play.Find("Timer").GetComponent<UnityEngine.UI.Text>().text;
        Play.Run("wait 2");
        // The timer text must not change while the game is paused.
        Assert.Equal(frozen, Play.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
        Play.Run("click MenusHandler Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Play.Shown("Map"));
        Play.Run("click MenusHandler Pause", "click MenusHandler Restart", "wait 0.1");
        Assert.Equal("NewGamePlay", Host.scene);
        Assert.True(Play.Shown("MissionPanel"));
        Play.Run("wait 6", "click Briefing okClick", "click MenusHandler Ok");
        // LevelCompletedFunction is called directly to reach the Continue button without playing
        // the level. Continue must then return to the main menu with the selection panel open.
        GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().LevelCompletedFunction();
        Play.Run("click MenusHandler Continue", "wait 0.1");
        Assert.Equal("MainMenu", Host.scene);
        Assert.True(Play.Shown("SelectionPanel"));
    }

    [Fact]
    public void FinishingAnEarlierMissionNeverLowersTheProgress()
    {
        Play.Mission(2);
        PlayerPrefs.SetInt("UnLockLevels", 5);
        GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().LevelCompletedFunction();
        // A saved progress of 5 is already beyond level two, so the win must not lower it to 2.
        Assert.Equal(5, PlayerPrefs.GetInt("UnLockLevels"));
    }

    [Fact]
    public void TimeUpShowsItsPanelAndAWonLevelStopsTheClock()
    {
        Play.Mission(1);
        // Waiting 181 seconds must run out level one's clock.
        Play.Run("wait 181");
        Assert.True(Play.Shown("TimeUpPanel"));
        Assert.False(Play.Shown("Map"));
        Play.Run("click Timer RateUs");
        Assert.True(Play.Logged("Open URL: https://play.google.com/store/apps/details"));

        Play.Mission(1);
        // The static flag is set after the level starts, and the countdown must then stop, so the
        // same wait shows no time-up panel.
        GamePlayMenuHandler.isCompleted = true;
        Play.Run("wait 181");
        Assert.False(Play.Shown("TimeUpPanel"));
    }
}
