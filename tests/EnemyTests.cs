/*
 * Drives the gameplay scene through Play's typed commands to check enemy behaviour: kill counting
 * and level completion, the guarded girl, each level's kill threshold, when gunmen fire and how
 * much health they take, the player's death, the boss fight and traffic. Each test starts with
 * Play.Mission, which deletes the saved preferences file, resets time scale and the log, then
 * opens the level through the menus and closes the briefing. Tests run one at a time because they
 * share Host and static game state. Enemies die through Play.Kill, which repeats their own damage
 * method until they report dead.
 */
using FluffyUnderware.Curvy.Controllers;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void LevelOneIsWonAtThreeKillsAndSaved()
    {
        Play.Mission(1);
        Play.Run("click Player Fly", "walk 0 20");
        Play.Kill("Gangster1");
        Play.Kill("Gangster2");
        // An extra hit on a gangster that is already dead must not count a second kill, which is
        // why the count is checked to stay at 2.
        Play.Find("Gangster2").GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
        // The position is captured right after death so the walk and wait that follow can show the
        // body stays where it fell.
        Vector3 fell = Play.Find("Gangster1").transform.position;
        Play.Run("walk 0 -2", "wait 1");
        Assert.Equal("Death", Play.Find("Gangster1").GetComponent<Animator>().state);
        // Vector3.ToString rounds each component, so comparing the strings tolerates tiny float
        // drift but still catches a body that moved.
        Assert.Equal(fell.ToString(), Play.Find("Gangster1").transform.position.ToString());
        Assert.Null(Play.Find("Gangster1").GetComponent<CapsuleCollider>());
        Assert.Equal(2, GamePlayMenuHandler.EnemiesKilled);
        // Two kills are below level one's threshold of three, so the completed panel must still be
        // hidden.
        Assert.False(Play.Shown("LevelCompletedPanel"));
        Play.Kill("Gangster3");
        Play.Run("wait 0.1");
        Assert.Equal(3, GamePlayMenuHandler.EnemiesKilled);
        Assert.True(Play.Shown("LevelCompletedPanel"));
        // Mission(1) starts with no saved UnLockLevels, so winning level one must raise it to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockLevels"));
    }

    [Theory]
    [InlineData(2, new[] { "Barley", "Eric", "Fred" }, 70)]
    [InlineData(3, new[] { "Gunman1", "Gunman2" }, 140)]
    public void TheGirlIsFreedWhenHerGuardsDieAndWinsTheLevelAtATouch(int level, string[] guards, float girl)
    {
        Play.Mission(level);
        Play.Run("click Player Fly");
        foreach (string guard in guards) Play.Kill(guard);
        Play.Run("wait 0.1", "walk 0 " + girl, "wait 0.1");
        Assert.True(Play.Shown("LevelCompletedPanel"));
        Assert.False(Play.Shown("Girl"));
        // Mission(level) saves UnLockLevels as level - 1 before starting, so a win must raise it
        // to the level itself, for example from 1 to 2 on level two.
        Assert.Equal(level, PlayerPrefs.GetInt("UnLockLevels"));
    }

    [Fact]
    public void TheGirlIgnoresThePlayerWhileHerGuardsLive()
    {
        Play.Mission(3);
        Play.Run("click Player Fly", "walk 0 140", "wait 0.1");
        Assert.True(Play.Shown("Girl"));
        Assert.False(Play.Shown("LevelCompletedPanel"));
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 3)]
    [InlineData(3, 2)]
    [InlineData(4, 11)]
    public void EnemyCountActsAtEachLevelsThreshold(int level, int kills)
    {
        Play.Mission(level);
        GamePlayMenuHandler menus = Play.Find("MenusHandler").GetComponent<GamePlayMenuHandler>();
        // EnemyCount is called one time fewer than the threshold. For level four with 11, ten
        // calls must leave all three flags false and the eleventh must set activateOctavious.
        for (int i = 1; i < kills; i++) menus.EnemyCount();
        Assert.False(GamePlayMenuHandler.isCompleted || GamePlayMenuHandler.allkilled || GamePlayMenuHandler.activateOctavious);
        menus.EnemyCount();
        Assert.True(level == 1 ? GamePlayMenuHandler.isCompleted : level == 4 ? GamePlayMenuHandler.activateOctavious : GamePlayMenuHandler.allkilled);
    }

    [Fact]
    public void GangstersTurnRunAndShootOnceThePlayerComes()
    {
        Play.Mission(1);
        Play.Run("walk 0 20");
        Assert.Equal("Run", Play.Find("Gangster2").GetComponent<Animator>().state);
        Assert.False(Play.Find("Gangster2").GetComponent<SplineController>().enabled);
        Play.Run("walk 0 30", "wait 0.5");
        Assert.True(Play.Shown("HitOverlay"));
        float lost = 1 - Play.Bar("PlayerHealth");
        // Each hit on level one removes 0.08, so the loss must exceed one hit and be close to a
        // whole multiple: a loss of 0.16 gives 0.16 / 0.08 = 2.0 and passes, while 0.12 gives 1.5
        // and fails.
        Assert.True(lost > 0.07f && System.Math.Abs(lost / 0.08f - System.Math.Round(lost / 0.08f)) < 0.01f);
        float after = Play.Bar("PlayerHealth");
        Play.Run("wait 3");
        Assert.Equal(after, Play.Bar("PlayerHealth"));
    }

    [Fact]
    public void ChasersCloseInAndShoot()
    {
        Play.Mission(2);
        Play.Run("wait 16");
        // After sixteen seconds Eric must have closed in but stopped between 9 and 10.1 units from
        // the player.
        Assert.InRange(Vector3.Distance(Play.Find("Eric").transform.position, Play.Find("Player").transform.position), 9f, 10.1f);
        Assert.True(Play.Logged("Eric Fire is Calling"));
        Assert.True(Play.Bar("PlayerHealth") < 1);
    }

    [Fact]
    public void GunmenStopOnTheirSplineToShoot()
    {
        Play.Mission(3);
        Play.Run("wait 16");
        Assert.Equal(0f, Play.Find("Gunman1").GetComponent<SplineController>().Speed);
        Assert.True(Play.Logged("Robber Fire Called"));
    }

    [Fact]
    public void NoGunmanShootsAFlyingOrADeadPlayer()
    {
        Play.Mission(1);
        Play.Run("click Player Fly", "walk 0 30", "wait 5");
        Assert.Equal(1f, Play.Bar("PlayerHealth"));
        Assert.False(Play.Logged("Gangseter Fire Called"));

        // Mission calls Start, which clears Host.log, so this half sees only the logs from level
        // three.
        Play.Mission(3);
        // The health bar is emptied directly rather than through hits, and no gunman may fire at
        // that player during the next twenty seconds.
        Play.Find("PlayerHealth").GetComponent<Image>().fillAmount = 0;
        Play.Run("wait 20");
        Assert.False(Play.Logged("Robber Fire Called"));
    }

    [Theory]
    [InlineData(1, 0.08f)]
    [InlineData(3, 0.14f)]
    [InlineData(4, 0.026f)]
    [InlineData(7, 0.04f)]
    public void ABulletTakesTheLevelsRate(int level, float rate)
    {
        Play.Mission(level);
        GameObject bullet = new GameObject("Bullet");
        bullet.transform.position = new Vector3(0, 0, 20);
        bullet.AddComponent<BulletMovementScript>();
        bullet.AddComponent<AudioSource>();
        bullet.AddComponent<SphereCollider>().radius = 0.2f;
        Play.Run("wait 0.1");
        Assert.Equal(1 - rate, Play.Bar("PlayerHealth"), 3);
        // A destroyed Unity object converts to false, so this checks that the bullet removed
        // itself after hitting.
        Assert.False(bullet);
    }

    [Fact]
    public void ThePlayerDiesAtAnEmptyBarAndTheLevelFails()
    {
        Play.Mission(2);
        Play.Run("wait 30");
        GameObject player = Play.Find("Player");
        Assert.True(PlayerHealthHandler.isDead);
        Assert.False(player.GetComponent<CapsuleCollider>().enabled || player.GetComponent<ThirdPersonController>().enabled);
        Assert.True(player.GetComponent<Animator>().GetBool("Dead"));
        Assert.True(Play.Shown("LevelFailedPanel"));
    }

    [Fact]
    public void TheBossWakesAtElevenKillsFightsAndDies()
    {
        Play.Mission(4);
        // Level four's gangsters are named Gangster1 to Gangster11, and the eleventh kill reaches
        // the boss threshold.
        for (int i = 1; i <= 11; i++) Play.Kill("Gangster" + i);
        Play.Run("wait 0.1");
        GameObject boss = Play.Find("Octavious");
        Assert.False(Play.Shown("Cube"));
        Assert.True(boss.GetComponent<CapsuleCollider>().enabled);
        Play.Run("wait 3");
        Assert.True(Vector3.Distance(boss.transform.position, new Vector3(0, 0, 80)) > 5);
        Assert.True(Play.Bar("PlayerHealth") < 0.9f);
        // Emptying the boss bar kills it. The congratulations panel must not appear at once but
        // only within the next few seconds.
        Play.Find("EnemyHealth").GetComponent<Image>().fillAmount = 0;
        Play.Run("wait 0.1");
        Assert.Equal("Death", boss.GetComponent<Animator>().state);
        Assert.False(Play.Shown("CongratsPanel"));
        Play.Run("wait 4");
        Assert.True(Play.Shown("CongratsPanel"));
    }

    [Fact]
    public void TrafficStopsForThePlayerAndTheKingkongCarReachesItsTarget()
    {
        Play.Mission(1);
        Play.Run("walk 0 10", "wait 4");
        SplineController car = Play.Find("TrafficCar").GetComponent<SplineController>();
        Assert.Equal(0f, car.Speed);
        Assert.Equal("Kick", Play.Find("KingKong").GetComponent<Animator>().state);
        // Stepping back 5 units must let the stopped car resume at speed 30.
        Play.Run("walk 0 -5");
        Assert.Equal(30f, car.Speed);
    }
}
