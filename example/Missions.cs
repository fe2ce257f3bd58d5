using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>The seven missions of NewGamePlay, one under each Missions[level - 1].</summary>
public static partial class Scenes
{
    static void Missions(GamePlayMenuHandler menus, GameObject player, GameObject bullet, GameObject muzzle, GameObject congrats)
    {
        // 1: three gangsters in their zone, a traffic car and the kingkong car.
        GameObject mission = menus.Missions[0];
        Zone(mission);
        for (int i = 0; i < 3; i++) Gangster(mission, "Gangster" + (i + 1), -10 + 10 * i, 40, bullet);
        GameObject car = Obj("TrafficCar", mission, -150, 0, 10);
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.AddComponent<SplineController>().Speed = 30;
        Body<BoxCollider>(car, 3, true);
        car.AddComponent<trafficController>().player = player;
        GameObject kong = Obj("KingKong", mission, 40, 0, 20);
        kong.AddComponent<Animator>().entry = "idle";
        kingkongCar kongCar = Obj("KingKongCar", mission, 80, 0, 0).AddComponent<kingkongCar>();
        kongCar.target = kong.transform;
        kongCar.speed = 20;

        // 2: three chasers and the girl.
        mission = menus.Missions[1];
        BarleySilentHandler barley = Chaser(mission, "Barley", -15, 40, "BarleyFireFunction").AddComponent<BarleySilentHandler>();
        barley.spawnPoint = barley.transform.GetChild(0);
        barley.bullet = bullet;
        barley.muzzle = barley.transform.GetChild(2).gameObject;
        EricSilentHandler eric = Chaser(mission, "Eric", 0, 50, "EricFireFunction").AddComponent<EricSilentHandler>();
        eric.spawnPoint = eric.transform.GetChild(0);
        eric.bullet = bullet;
        eric.muzzle = eric.transform.GetChild(2).gameObject;
        FredSilentHandler fred = Chaser(mission, "Fred", 15, 40, "FredFirefunction").AddComponent<FredSilentHandler>();
        fred.spawnPoint = fred.transform.GetChild(0);
        fred.bullet = bullet;
        fred.muzzle = fred.transform.GetChild(2).gameObject;
        Girl(mission, 70);

        // 3: two gunmen walking their splines toward the player, and the girl behind them.
        mission = menus.Missions[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject g = Gunman("Gunman" + (i + 1), mission, -5 + 10 * i, 120, 12, "OctaviousGangsterFire");
            g.transform.rotation = Quaternion.Euler(0, 180, 0);
            g.AddComponent<SplineController>().Speed = 8;
            octaviousGangsters o = g.AddComponent<octaviousGangsters>();
            o.spawnPoint = g.transform.GetChild(0);
            o.bullet = bullet;
            o.muzzle = g.transform.GetChild(2).gameObject;
        }
        Girl(mission, 140);

        // 4: eleven gangsters in their zone, and the boss asleep in his cube.
        mission = menus.Missions[3];
        Zone(mission);
        for (int i = 0; i < 11; i++)
        {
            double angle = i * 2 * System.Math.PI / 11;
            Gangster(mission, "Gangster" + (i + 1), (float)(15 * System.Math.Sin(angle)), (float)(40 + 15 * System.Math.Cos(angle)), bullet);
        }
        GameObject boss = Fighter("Octavious", mission, 0, 80);
        boss.GetComponent<Animator>().AddEvent("Fire", 0.1f, "OcatviousFire");
        boss.GetComponent<CapsuleCollider>().enabled = false;
        NavMeshAgent agent = boss.AddComponent<NavMeshAgent>();
        agent.enabled = false;
        agent.speed = 4;
        agent.stoppingDistance = 8;
        OctaviousManager octavious = boss.AddComponent<OctaviousManager>();
        octavious.spawnPoint = boss.transform.GetChild(0);
        octavious.cube = Obj("Cube", boss);
        octavious.bullet = bullet;
        octavious.muzzle = muzzle;

        // 5 and 6: the Hulk at the passenger bus and the Lizard at the school bus; 7: Bob.
        HulkHandler hulk = Brawler("Hulk", menus.Missions[4], player, menus, congrats).AddComponent<HulkHandler>();
        hulk.Player = player;
        hulk.MoveSpeed = 0.1f;
        hulk.PassengerBus = Bus<busController>("PassengerBus", menus.Missions[4]);
        LizardController lizard = Brawler("Lizard", menus.Missions[5], player, menus, congrats).AddComponent<LizardController>();
        lizard.Player = player;
        lizard.MoveSpeed = 0.1f;
        lizard.SchoolBus = Bus<schoolBusHandler>("SchoolBus", menus.Missions[5]);
        GameObject bob = Brawler("Bob", menus.Missions[6], player, menus, congrats);
        bob.GetComponent<Animator>().entry = "idle";
        bob.AddComponent<BobController>().Player = player;
    }

    /// <summary>
    /// A boss who fights with his fist: his own EnemyHealth bar, a trigger around him, and a fist that
    /// the clip "RightHook" shows and that calls IdleJulk at its end. His entry clip smashes the bus
    /// and calls IdleJulk after a while.
    /// </summary>
    static GameObject Brawler(string name, GameObject mission, GameObject player, GamePlayMenuHandler menus, GameObject congrats)
    {
        GameObject g = Fighter(name, mission, 0, 30);
        Body<SphereCollider>(g, 4, true);
        Animator anim = g.GetComponent<Animator>();
        anim.entry = "SmashBus";
        anim.AddEvent("SmashBus", 10, "IdleJulk");
        anim.AddEvent("RightHook", 1, "IdleJulk");
        GameObject fist = Obj("Fist", g, 0, 1, 0, active: false);
        Body<SphereCollider>(fist, 4.5f, true);
        fist.AddComponent<PunchScript>().myanim = anim;
        anim.AddSwitch("RightHook", fist);
        Image bar = Bar("EnemyHealth", mission);
        Boss(bar.gameObject.AddComponent<EnemyHealthHandler>(), menus, congrats);
        return g;
    }

    static GameObject Bus<T>(string name, GameObject mission) where T : busController, new()
    {
        GameObject bus = Obj(name, mission, 5, 0, 36);
        bus.AddComponent<T>().healthimage = Bar("BusHealth", mission);
        return bus;
    }

    static void Zone(GameObject mission)
    {
        GameObject zone = Obj("GangZone", mission, 0, 0, 40);
        zone.layer = 2;
        zone.AddComponent<followingController>();
        Body<SphereCollider>(zone, 25, true);
    }

    static void Girl(GameObject mission, float z)
    {
        GameObject girl = Obj("Girl", mission, 0, 0, z);
        Body<CapsuleCollider>(girl, 1.5f);
        girl.AddComponent<touchGirl>();
    }

    /// <summary>A body that the player's attacks can reach: child 0 a spawn point, child 1 the web's wrap with its cocoon.</summary>
    static GameObject Fighter(string name, GameObject mission, float x, float z)
    {
        GameObject g = Obj(name, mission, x, 0, z);
        g.tag = "octavious";
        g.AddComponent<Animator>().entry = "idle";
        g.AddComponent<AudioSource>();
        g.AddComponent<Rigidbody>();
        Body<CapsuleCollider>(g, 2);
        Obj("SpawnPoint", g, 0, 1, 0);
        Obj("Cocoon", Obj("WebWrap", g), active: false);
        return g;
    }

    /// <summary>An enemy with its bar, a range trigger, its muzzle flash as child 2, and the clip "Fire" that calls its fire method.</summary>
    static GameObject Gunman(string name, GameObject mission, float x, float z, float range, string fire)
    {
        GameObject g = Fighter(name, mission, x, z);
        g.tag = "Enemy";
        g.GetComponent<Animator>().entry = "Walk";
        g.GetComponent<Animator>().AddEvent("Fire", 0.2f, fire);
        Body<SphereCollider>(g, range, true);
        Obj("Muzzle", g, active: false);
        g.AddComponent<IndividualEnemyHealth>().healthimage = Bar(name + "Bar", g);
        return g;
    }

    static void Gangster(GameObject mission, string name, float x, float z, GameObject bullet)
    {
        GameObject g = Gunman(name, mission, x, z, 12, "GangsterFireFunction");
        g.transform.rotation = Quaternion.Euler(0, 90, 0);
        g.AddComponent<SplineController>().Speed = 1;
        GangSterHandler gangster = g.AddComponent<GangSterHandler>();
        gangster.spawnPoint = g.transform.GetChild(0);
        gangster.bullet = bullet;
        gangster.muzzle = g.transform.GetChild(2).gameObject;
    }

    static GameObject Chaser(GameObject mission, string name, float x, float z, string fire)
    {
        GameObject g = Gunman(name, mission, x, z, 2.5f, fire);
        NavMeshAgent agent = g.AddComponent<NavMeshAgent>();
        agent.enabled = false;
        agent.speed = 3;
        agent.stoppingDistance = 10;
        g.AddComponent<intellegentFollower>();
        return g;
    }
}
