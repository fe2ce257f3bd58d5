using Invector.CharacterController;
using UnityEngine.AI;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as the Unity scenes would hold them: the objects, components,
/// tags, names and inspector references that the scripts use, and no art.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("NewGamePlay", NewGamePlay);
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static Button Btn(GameObject parent, MonoBehaviour target, string method, object argument = null)
    {
        Button b = Obj(method + argument, parent).AddComponent<Button>();
        b.target = target;
        b.method = method;
        b.argument = argument;
        return b;
    }

    static T Body<T>(GameObject g, float radius, bool trigger = false) where T : Collider, new()
    {
        T c = g.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static Image Bar(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        LevelHandler menu = Obj("MenuHandler").AddComponent<LevelHandler>();
        menu.MainMenuPanel = Obj("MainMenuPanel", canvas);
        menu.selectionPanel = Obj("SelectionPanel", canvas, active: false);
        menu.LoadingPanel = Obj("LoadingPanel", canvas, active: false);
        menu.exitpanel = Obj("ExitPanel", canvas, active: false);
        menu.MainMenuPanel.AddComponent<AudioSource>();
        menu.selectionPanel.AddComponent<AudioSource>();
        menu.exitpanel.AddComponent<AudioSource>();
        foreach (string method in new[] { "Play", "Exit", "RateUs", "More" }) Btn(menu.MainMenuPanel, menu, method);
        menu.levelButtons = new Button[7];
        for (int level = 1; level <= 7; level++)
        {
            Button b = Btn(menu.selectionPanel, menu, "MissionNumber", level);
            b.interactable = false;
            Obj("Lock", b.gameObject);
            menu.levelButtons[level - 1] = b;
        }
        Btn(menu.selectionPanel, menu, "Ok");
        Btn(menu.selectionPanel, menu, "Back");
        Btn(menu.exitpanel, menu, "Yes");
        Btn(menu.exitpanel, menu, "NO");
    }

    static readonly string[] briefings =
    {
        "Gangsters rob the city. Stop all three.",
        "Three shooters hold a girl. Free her.",
        "Two gunmen guard the girl. Free her.",
        "Beat Octavious's gang, then Octavious.",
        "The Hulk smashes a bus. Save it.",
        "The Lizard smashes a school bus. Save it.",
        "Bob waits for you. Beat him.",
    };

    static void NewGamePlay()
    {
        GameObject canvas = Obj("Canvas");
        canvas.tag = "gamecanvas";
        Obj("HitOverlay", canvas, active: false);
        GamePlayMenuHandler menus = Obj("MenusHandler").AddComponent<GamePlayMenuHandler>();
        menus.map = Obj("Map", canvas, active: false);
        menus.GameUi = menus.map;
        menus.PausePanel = Obj("PausePanel", canvas, active: false);
        menus.LevelCompleted = Obj("LevelCompletedPanel", canvas, active: false);
        GameObject missionPanel = Obj("MissionPanel", canvas, active: false);
        menus.MissionPanels = new[] { missionPanel };
        menus.EnemyIndicator = Obj("EnemyIndicator", missionPanel).AddComponent<Image>();
        Btn(menus.map, menus, "Pause");
        foreach (string method in new[] { "Resume", "Restart", "Home" }) Btn(menus.PausePanel, menus, method);
        Btn(menus.LevelCompleted, menus, "Continue");
        Btn(menus.LevelCompleted, menus, "Home");

        PlayingText briefing = Obj("Briefing", missionPanel).AddComponent<PlayingText>();
        briefing.myText = briefing.gameObject.AddComponent<Text>();
        briefing.gameObject.AddComponent<AudioSource>();
        briefing.message = briefings;
        Btn(briefing.gameObject, briefing, "okClick");
        Btn(missionPanel, menus, "Ok");

        // Prefabs that the scripts instantiate.
        GameObject muzzle = Host.KeepAside(Obj("MuzzleFlash"));
        GameObject hitParticles = Host.KeepAside(Obj("HitParticles"));
        GameObject bullet = Host.KeepAside(Obj("Bullet"));
        bullet.AddComponent<BulletMovementScript>();
        bullet.AddComponent<AudioSource>();
        Body<SphereCollider>(bullet, 0.2f);

        GameObject player = Player(canvas, menus, muzzle, hitParticles);
        menus.Player = player;

        PlayerHealthHandler health = Obj("PlayerHealth", canvas).AddComponent<PlayerHealthHandler>();
        health.gameObject.AddComponent<Image>();
        health.Player = player;
        health.map = menus.map;
        health.LevelFailedPanel = Obj("LevelFailedPanel", canvas, active: false);
        Btn(health.LevelFailedPanel, menus, "Restart");
        Btn(health.LevelFailedPanel, menus, "Home");

        TimeController timer = Obj("Timer", canvas).AddComponent<TimeController>();
        timer.timetext = timer.gameObject.AddComponent<Text>();
        timer.map = menus.map;
        timer.timeUpPane = Obj("TimeUpPanel", canvas, active: false);
        Btn(timer.timeUpPane, timer, "RateUs");
        Btn(timer.timeUpPane, menus, "Restart");
        Btn(timer.timeUpPane, menus, "Home");

        GameObject congrats = Obj("CongratsPanel", canvas, active: false);
        Btn(congrats, menus, "Continue");
        Btn(congrats, menus, "Home");
        menus.octhealth = Obj("EnemyHealth", canvas, active: false);
        menus.octhealth.AddComponent<Image>();
        Boss(menus.octhealth.AddComponent<EnemyHealthHandler>(), menus, congrats);

        menus.playerPosition = new Transform[7];
        menus.enemySprites = new Sprite[7];
        menus.Missions = new GameObject[7];
        for (int level = 1; level <= 7; level++)
        {
            menus.playerPosition[level - 1] = Obj("PlayerPosition" + level, null, 0, 0, -2 * level).transform;
            menus.enemySprites[level - 1] = new Sprite { name = "EnemySprite" + level };
            menus.Missions[level - 1] = Obj("Mission" + level, active: false);
        }
        Missions(menus, player, bullet, muzzle, congrats);
    }

    static void Boss(EnemyHealthHandler bar, GamePlayMenuHandler menus, GameObject congrats)
    {
        bar.map = menus.map;
        bar.LevelCompleted = menus.LevelCompleted;
        bar.CongratsPanel = congrats;
    }

    static GameObject Player(GameObject canvas, GamePlayMenuHandler menus, GameObject muzzle, GameObject hitParticles)
    {
        GameObject player = Obj("Player");
        player.tag = "Player";
        player.layer = 2;
        Animator anim = player.AddComponent<Animator>();
        anim.entry = "idle";
        player.AddComponent<AudioSource>();
        Body<CapsuleCollider>(player, 1f);
        Body<BoxCollider>(player, 1f);
        player.AddComponent<Rigidbody>();
        player.AddComponent<ThirdPersonController>();
        MyAnimationsHandler hero = player.AddComponent<MyAnimationsHandler>();
        hero.Player = player;
        Obj("target", player, 0, 0.5f, 0);
        hero.spwanPoint = Obj("SpawnPoint", player, 0, 0.5f, 0).transform;
        hero.muzzle = muzzle;
        hero.hitParticles = hitParticles;

        // The swing clips show the fist or the feet that strike, then go back to idle.
        foreach (string side in new[] { "Right", "Left" })
        {
            GameObject fist = Obj(side + "Fist", player, 0, 0.5f, 0, active: false);
            fist.layer = 2;
            fist.AddComponent<RightPunch>().Myanim = anim;
            Body<SphereCollider>(fist, 1.2f, true);
            anim.AddSwitch(side + "Punch", fist);
            anim.AddExit(side + "Punch", 0.6f, "idle");
        }
        GameObject feet = Obj("Feet", player, active: false);
        feet.layer = 2;
        feet.AddComponent<KickScript>();
        feet.AddComponent<PlayerKick>();
        Body<SphereCollider>(feet, 1.2f, true);
        anim.AddSwitch("RightKick", feet);
        anim.AddExit("RightKick", 0.8f, "idle");
        anim.AddEvent("ThrowWeb", 0.3f, "WebThrow");
        anim.AddExit("ThrowWeb", 0.6f, "idle");
        GameObject effect = Host.KeepAside(Obj("WebEffect"));
        hero.web = Host.KeepAside(Obj("Web"));
        hero.web.layer = 8;
        hero.web.AddComponent<WebMovement>().effect = effect;
        hero.web.AddComponent<AudioSource>();
        Body<SphereCollider>(hero.web, 1.5f);
        // The project's physics settings: the web flies through the player's own colliders, and shots
        // pass the enemies' range triggers.
        Physics.IgnoreLayerCollision(2, 8);
        Physics.queriesHitTriggers = false;

        GameObject camera = Obj("Camera");
        camera.transform.rotation = Quaternion.Euler(15f, 0f, 0f);
        camera.AddComponent<TPCamera>().target = player.transform;
        hero.mycamera = camera;

        hero.crossHair = Obj("Crosshair", canvas, active: false);
        foreach (string method in new[] { "Punch", "Kick", "Fire", "NoFire", "ThrowWeb", "Fly", "Up", "UpStop" })
        {
            Button b = Btn(menus.map, hero, method);
            if (method == "Punch") hero.punch = b;
            if (method == "Kick") hero.kick = b;
        }
        foreach (string sound in new[] { "SpiderPunchSound", "SpiderKickSound", "MonsterPunchSound" }) Obj(sound).AddComponent<AudioSource>();
        return player;
    }

}
