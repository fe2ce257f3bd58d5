/*
 * Checks the main menu: that saved progress decides which mission buttons can be pressed, that its
 * buttons open and close panels, log store links and quit, and that choosing a mission loads the
 * mission scene while Home returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithTheSavedProgress()
    {
        Play.Start(unlocked: 2);
        Assert.True(Play.Logged("Heyzap: banner at the top"));
        Play.Run("click MenuHandler Play");
        Button third = Play.Find("MissionNumber3").GetComponent<Button>();
        Button fourth = Play.Find("MissionNumber4").GetComponent<Button>();
        Assert.True(third.interactable);
        // With UnLockLevels at 2, mission three can be pressed and its first child is hidden,
        // while mission four is locked and that child is shown.
        Assert.False(third.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(fourth.interactable);
        Assert.True(fourth.transform.GetChild(0).gameObject.activeSelf);
        // Commands.Do is called directly because Play.Run fails the test on any non-empty reply,
        // and here the refusal message itself is what is checked.
        Assert.Equal("the button MenuHandler MissionNumber can't be pressed", Commands.Do("click MenuHandler MissionNumber 4"));
    }

    [Fact]
    public void MenuButtonsOpenAndClosePanelsAndQuit()
    {
        Play.Start();
        Play.Run("click MenuHandler Play");
        Assert.True(Play.Shown("SelectionPanel"));
        Play.Run("click MenuHandler Back", "click MenuHandler RateUs", "click MenuHandler More", "click MenuHandler Exit");
        Assert.False(Play.Shown("SelectionPanel"));
        Assert.True(Play.Logged("Open URL: https://store.example/apps/details"));
        Assert.True(Play.Logged("Open URL: https://store.example/apps/developer"));
        // NO must close the exit panel without quitting, so Exit is opened again before Yes.
        Play.Run("click MenuHandler NO");
        Assert.False(Play.Shown("ExitPanel"));
        Play.Run("click MenuHandler Exit", "click MenuHandler Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void ChoosingAMissionLoadsTheMissionScene()
    {
        Play.Start();
        Play.Run("click MenuHandler Play", "click MenuHandler MissionNumber 1");
        Assert.Equal("NewGamePlay", Host.scene);
        Assert.Equal(1, LevelHandler.LevelNumber);
        Play.Run("key Escape", "click MenusHandler Home");
        Assert.Equal("MainMenu", Host.scene);
        Play.Run("click MenuHandler Play", "click MenuHandler Ok");
        Assert.Equal("NewGamePlay", Host.scene);
    }
}
