/*
 * Drives missions through Play scripts and checks the player's attacks: punches and kicks against
 * gunmen and bosses, held fire, the web, the Up climb and a dead player's blocked input. Each test
 * starts a mission with Play.Mission, then steps the game with command strings passed to Play.Run.
 * Between steps it reads health bars, animator states, sound play counts and static flags. Some
 * tests write a health image's fillAmount directly to reach low or zero health without fighting
 * down to it.
 */
using UnityEngine;
using Xunit;

public class AttackTests
{
    [Fact]
    public void PunchesGoRightThenLeftAndTakeAFifthOffTheEnemyMet()
    {
        Play.Mission(3);
        Play.Run("click Player Fly", "wait 16");
        // The walk stops 2.5 units short of Gunman1 along z, so the punch lands on him while
        // Gunman2 is left at full health.
        Play.Run(Play.Walk(Play.Find("Gunman1").transform.position - new Vector3(0, 0, 2.5f)), "key P", "wait 0.1");
        Animator anim = Play.Find("Player").GetComponent<Animator>();
        Assert.Equal("RightPunch", anim.state);
        // Each punch takes 0.2 off, compared to 3 decimal places: 1 becomes 0.8 after the first
        // punch and 0.6 after the second.
        Assert.Equal(0.8f, Play.Health("Gunman1"), 3);
        // The Punch button and the P key both punch, and the animator state goes right, left, then
        // right again.
        Play.Run("wait 1", "click Player Punch", "wait 0.1");
        Assert.Equal("LeftPunch", anim.state);
        Assert.Equal(0.6f, Play.Health("Gunman1"), 3);
        Assert.Equal(1f, Play.Health("Gunman2"));
        Play.Run("wait 1", "key P");
        Assert.Equal("RightPunch", anim.state);
    }

    [Fact]
    public void PunchesAndKicksHurtTheBoss()
    {
        Play.Mission(7);
        Play.Run("walk 0 27", "click Player Punch", "wait 1");
        float punched = Play.Bar("EnemyHealth");
        Assert.True(punched < 1);
        Play.Run("key K", "wait 0.1");
        Assert.True(Play.Bar("EnemyHealth") < punched);
        Assert.Equal("RightKick", Play.Find("Player").GetComponent<Animator>().state);
    }

    [Fact]
    public void KicksHurtAnEnemyAndTheStrikeWindowClosesAfterTwoSeconds()
    {
        Play.Mission(3);
        Play.Run("click Player Fly", "wait 16");
        Play.Run(Play.Walk(Play.Find("Gunman1").transform.position - new Vector3(0, 0, 2.5f)), "click Player Kick");
        Assert.True(Play.Health("Gunman1") < 1);
        Assert.True(MyAnimationsHandler.KickOccured);
        // KickOccured is still set right after the kick and is cleared by 2.1 seconds later.
        Play.Run("wait 2.1");
        Assert.False(MyAnimationsHandler.KickOccured);
    }

    [Fact]
    public void FiringLevelsTheCameraAndShootsTwiceASecondAlongIt()
    {
        Play.Mission(2);
        Play.Run("click Player Fly", "hold F", "wait 1.9");
        Assert.True(Play.Shown("Crosshair"));
        // Holding F levels the camera pitch to 0.
        Assert.Equal(0f, Play.Find("Camera").transform.eulerAngles.x);
        // Holding for 1.9 seconds gives 4 shots, and each shot takes 0.2 off Eric: 1 − 4 × 0.2 =
        // 0.2.
        Assert.Equal(4, Play.Find("Player").GetComponent<AudioSource>().plays);
        Assert.Equal(0.2f, Play.Health("Eric"), 3);
        Play.Run("release F", "wait 1");
        Assert.False(Play.Shown("Crosshair"));
        // The count stays at 4 after release, so no shot fires once F is let go.
        Assert.Equal(4, Play.Find("Player").GetComponent<AudioSource>().plays);

        Play.Mission(5);
        Play.Run("click Player Fire", "wait 0.1", "click Player NoFire");
        // On mission 5, one short burst of fire takes 0.025 off the boss bar.
        Assert.Equal(0.975f, Play.Bar("EnemyHealth"), 3);
    }

    [Fact]
    public void TheWebHurtsKillsAtAFifthAndEndsOnAHit()
    {
        Play.Mission(2);
        Play.Run("click Player Fly", "key T", "wait 1");
        // One web hit takes 0.2 off, and the web is gone after hitting.
        Assert.Equal(0.8f, Play.Health("Eric"), 3);
        Assert.False(Play.Shown("Web(Clone)"));
        Assert.True(Play.Logged("collided"));
        // A fill of 0.15, below a fifth, lets the next web kill Eric.
        Play.Find("Eric").GetComponent<IndividualEnemyHealth>().healthimage.fillAmount = 0.15f;
        Play.Run("wait 1", "click Player ThrowWeb", "wait 1");
        Assert.True(Play.Find("Eric").GetComponent<IndividualEnemyHealth>().isDead);
        Assert.True(Play.Shown("Cocoon"));
        Assert.Equal(1, GamePlayMenuHandler.EnemiesKilled);
        // A chaser killed on his way stays where he fell.
        Vector3 fell = Play.Find("Eric").transform.position;
        Play.Run("wait 1");
        Assert.Equal(fell.ToString(), Play.Find("Eric").transform.position.ToString());
    }

    [Fact]
    public void AWebKillOnTheBossEndsTheMission()
    {
        Play.Mission(5);
        Play.Run("key T", "wait 1");
        Assert.Equal(0.8f, Play.Bar("EnemyHealth"), 3);
        // The same low-health shortcut is used for the boss bar, so the second T throw kills the
        // Hulk.
        Play.Find("EnemyHealth").GetComponent<UnityEngine.UI.Image>().fillAmount = 0.15f;
        Play.Run("wait 1", "key T", "wait 1");
        Assert.Equal("Death", Play.Find("Hulk").GetComponent<Animator>().state);
        Play.Run("wait 4");
        Assert.True(Play.Shown("CongratsPanel"));
    }

    [Fact]
    public void UpClimbsOnlyWhileFlyingUntilUpStop()
    {
        Play.Mission(1);
        Play.Run("click Player Up", "wait 0.1");
        // Up before Fly leaves the player on the ground.
        Assert.Equal(0f, Play.Find("Player").transform.position.y);
        Play.Run("click Player Fly", "click Player Up", "wait 0.1", "click Player UpStop");
        float height = Play.Find("Player").transform.position.y;
        Assert.True(height > 0);
        Play.Run("wait 1");
        // The height holds for a second after UpStop.
        Assert.Equal(height, Play.Find("Player").transform.position.y);
        Play.Run("click Player Fly");
        Assert.False(Play.Find("Player").GetComponent<Animator>().GetBool("fly"));
    }

    [Fact]
    public void ADeadPlayerCannotAttack()
    {
        Play.Mission(1);
        Play.Find("PlayerHealth").GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        // The flags are cleared first, so any flag set afterwards can only come from these inputs.
        MyAnimationsHandler.punchoccured = MyAnimationsHandler.KickOccured = false;
        Play.Run("wait 0.1", "key P", "key K", "click Player Fire");
        Assert.False(MyAnimationsHandler.punchoccured || MyAnimationsHandler.KickOccured);
        Assert.False(Play.Shown("Crosshair"));
        Assert.Equal("idle", Play.Find("Player").GetComponent<Animator>().state);
    }
}
