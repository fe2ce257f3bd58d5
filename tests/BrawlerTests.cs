/*
 * Checks enemy behaviour in missions 5 to 7: the Hulk draining the bus before fighting the player,
 * losing on an empty bus, the lizard's chase, and Bob facing and punching the player. Each test
 * starts a mission, steps it with Play.Run, and reads bars, positions and animator states.
 */
using UnityEngine;
using Xunit;

public class BrawlerTests
{
    [Fact]
    public void TheHulkDrainsTheBusUntilThePlayerComesThenPunchesHim()
    {
        Play.Mission(5);
        Play.Run("wait 4.1");
        // After 4.1 seconds the bus bar has fallen from 1 to 0.85.
        Assert.Equal(0.85f, Play.Bar("BusHealth"), 3);
        Play.Run("wait 20");
        Assert.True(Play.Bar("PlayerHealth") < 1);
        Assert.True(Play.Find("MonsterPunchSound").GetComponent<AudioSource>().plays > 0);
        float bus = Play.Bar("BusHealth");
        Play.Run("wait 10");
        // Once the Hulk turns on the player, the bus bar holds for 10 more seconds.
        Assert.Equal(bus, Play.Bar("BusHealth"));
        Play.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        Play.Run("wait 4.1");
        Assert.Equal("Death", Play.Find("Hulk").GetComponent<Animator>().state);
        Assert.True(Play.Shown("CongratsPanel"));
    }

    [Fact]
    public void AnEmptyBusLosesTheMission()
    {
        Play.Mission(6);
        busController bus = Play.Find("SchoolBus").GetComponent<schoolBusHandler>();
        bus.healthimage.fillAmount = 0.1f;
        bus.ReduceBusHealth();
        Assert.False(Play.Shown("LevelFailedPanel"));
        // From 0.1, one call does not bring up the failure panel; the second does, and the map
        // stays hidden.
        bus.ReduceBusHealth();
        Assert.True(Play.Shown("LevelFailedPanel"));
        Assert.False(Play.Shown("Map"));
    }

    [Fact]
    public void TheLizardChasesAtThePlayersHeightButNotAFlyingPlayer()
    {
        Play.Mission(6);
        Play.Run("click Player Fly", "click Player Up", "wait 0.1", "click Player UpStop", "wait 12");
        // While the player hovers, the lizard stays at (0, 0, 30).
        Assert.Equal(new Vector3(0, 0, 30).ToString(), Play.Find("Lizard").transform.position.ToString());
        Play.Run("click Player Fly", "wait 1");
        Vector3 lizard = Play.Find("Lizard").transform.position;
        // After the player lands, the lizard moves in from z 30 at the player's height.
        Assert.Equal(Play.Find("Player").transform.position.y, lizard.y);
        Assert.True(lizard.z < 30);
    }

    [Fact]
    public void BobFacesThePlayerPunchesWhileHeIsNearAndDies()
    {
        Play.Mission(7);
        Play.Run("walk 3 27", "wait 1");
        // The expected yaw is the direction from (0, 0, 30) to the player, within 1 degree.
        Assert.Equal(Quaternion.LookRotation(Play.Find("Player").transform.position - new Vector3(0, 0, 30)).eulerAngles.y,
            Play.Find("Bob").transform.eulerAngles.y, 1);
        Assert.True(Play.Bar("PlayerHealth") < 1);
        Play.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        Play.Run("wait 0.1");
        Assert.Equal("Death", Play.Find("Bob").GetComponent<Animator>().state);
    }
}
