// The scene table: what each scene of the game holds, since Unity's scene files are not here.
// For each scene name: the named objects, the scripts on them, and the prefabs with the scripts
// that the spawners' fields must carry. Other objects that the scripts find by name are made
// blank on demand by the engine stand-in.
using System;
using UnityEngine;

public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "BeginScene": BeginScene(); break;
            case "FirstScene": FirstScene(); break;
            case "LoadingScene": LoadingScene(); break;
            case "StoryScene": PlayScene(); break;
            case "PlayScene": PlayScene(); break;
            case "FirstWinScene": FirstWinScene(); break;
            case "WinScene": WinScene(); break;
            case "StartScene": StartScene(); break;
            default:
                Console.WriteLine("scene " + scene + " is not in the scene table");
                break;
        }
    }

    // The main menu. BeginScript itself makes the persistent controller manager and billing
    // objects from Resources.
    static void BeginScene()
    {
        MainCamera().AddComponent<BeginScript>();
        Cursor();
        Buttons("Campain", "Survival", "Settings", "SettingsMusic", "SettingsSound", "SettingsJoyPad", "Quit", "moreApps");
    }

    // The save slots, with the delete confirmation's Yes and No.
    static void FirstScene()
    {
        MainCamera().AddComponent<First>();
        Cursor();
        Buttons("Save1", "Save2", "Save3", "Save1Delete", "Save2Delete", "Save3Delete", "RateAppYes", "RateAppNo", "Back", "moreApps");
    }

    // The loading screen.
    static void LoadingScene()
    {
        MainCamera().AddComponent<Loading>();
        Cursor();
    }

    // A level, and the tutorial level (StoryScene), which holds the same objects.
    static void PlayScene()
    {
        MainCamera();
        Cursor();
        Buttons("ButtonPause", "FireImg", "CloneImg", "MegaImg");
        GameObject joystick = new GameObject("Single Joystick");
        joystick.AddComponent<GUITexture>();
        joystick.AddComponent<Joystick>();

        // The planet's turret: PlayerScript makes the emitters under its child 0, "turet", from
        // projectileEmitter; "turret" is the turret's model, with its two guns.
        GameObject pivot = new GameObject("pivot");
        pivot.transform.Find("turet");
        PlayerScript player = pivot.AddComponent<PlayerScript>();
        player.turret = pivot.transform.Find("turret").gameObject;
        player.projectileEmitter.tag = "Player";
        new GameObject("SuperWeapon").AddComponent<SuperWeapons>().player = pivot;

        // The pause menu, made after SuperWeapon so that SuperWeapons, which pauses on a release of
        // ButtonPause or Start, runs before PauseScript, which resumes on such a release: the other
        // way round, one release resumes and pauses again. It waits out of view, where PauseScript
        // hides it, and its buttons slide into view with it.
        Transform menu = new GameObject("PauseMenu").AddComponent<PauseScript>().transform;
        menu.position = new Vector3(0, 10, -2);
        string[] pauseButtons = { "Resume", "Restart", "MainMenu", "Settings", "SettingsMusic", "SettingsSound", "SettingsJoyPad" };
        Buttons(pauseButtons);
        for (int i = 0; i < pauseButtons.Length; i++)
        {
            GameObject.Find(pauseButtons[i]).transform.parent = menu;
            GameObject.Find(pauseButtons[i]).transform.localPosition = new Vector3(i - 3, 0.5f, 0);
        }

        // Swarmers spawn at the four spawning points, or at their mirror images (x kept for
        // points 0 and 1, y kept for 2 and 3), and follow paths[point] or paths[point + 4];
        // copters follow path1..path4 from points 2, 1, 0 and 3.
        Vector3[] points = { new Vector3(11, 3, 0), new Vector3(4, 8, 0), new Vector3(-11, -3, 0), new Vector3(-4, -8, 0) };
        Transform spawning = new GameObject("SpawningPoints").transform;
        LevelManager manager = new GameObject("Manager").AddComponent<LevelManager>();
        manager.paths = new GameObject[8];
        for (int i = 0; i < 4; i++)
        {
            spawning.Find("point" + i).position = points[i];
            Vector3 mirror = i < 2 ? new Vector3(points[i].x, -points[i].y, 0) : new Vector3(-points[i].x, points[i].y, 0);
            manager.paths[i] = Path("paths" + i, points[i], 60);
            manager.paths[i + 4] = Path("paths" + (i + 4), mirror, -60);
        }
        manager.path1 = Path("path1", points[2], -90);
        manager.path2 = Path("path2", points[1], -90);
        manager.path3 = Path("path3", points[0], -90);
        manager.path4 = Path("path4", points[3], -90);

        // The spawned enemies.
        manager.Swarmers = Enemy("Swarmer", typeof(SwarmerScript));
        manager.SwarmersHard = Enemy("SwarmerHard", typeof(SwarmerScript));
        manager.Copters = Enemy("Copter", typeof(CopterScript));
        manager.CoptersHard = Enemy("CopterHard", typeof(CopterScript));
        manager.Direktor = Enemy("NewEnemyPrefab", typeof(ChargerScript));
        manager.DirektorHard = Enemy("NewEnemyPrefabHard", typeof(ChargerScriptHard));
        manager.ProBombers = Bomber("ProBomber", typeof(ProBomber));
        manager.ProBombersHard = Bomber("ProBomberHard", typeof(ProBomberHard));
        manager.Dopler = Enemy("DoplerPrefab", typeof(DoplerScript));
        manager.DoplerHard = Enemy("DoplerPrefabHard", typeof(DoplerScriptHard));
        manager.Dirigible = Enemy("Dirigible", typeof(DirigibleScript));
        manager.DirigibleHard = Enemy("DirigibleHard", typeof(DirigibleScriptHard));
        manager.Mothership = Mothership("mothership", typeof(MothershipScript));
        manager.MothershipHard = Mothership("mothershipHard", typeof(MothershipScriptHard));

        // The frame-rate readout; and the turret's model, whose firing clip (TurretAnim) sends
        // EmitParticle's events for its guns' particle systems.
        new GameObject("FPS").AddComponent<HUDFPS>();
        player.turret.AddComponent<EmitParticle>();

        // The Dirigibles' helpers (swarmers, copters, chargers) and their routes.
        DirigibleHelpers(manager);
        Bosses(manager);
    }

    // A Dirigible picks its helpers' routes by the quadrant it stands in: swarmers path1..path8
    // (two a quadrant), copters pathC1..pathC4 (one a quadrant). Each route starts in its quadrant
    // and sweeps round the planet into it. Both Dirigible scripts name these fields alike.
    static void DirigibleHelpers(LevelManager manager)
    {
        Vector3[] quadrants = { new Vector3(-4, -2.5f, 0), new Vector3(4, 2.5f, 0), new Vector3(-4, 2.5f, 0), new Vector3(4, -2.5f, 0) };
        int[] swarmer = { 0, 1, 2, 3, 2, 3, 1, 0 }, copter = { 2, 1, 0, 3 };
        GameObject[] paths = new GameObject[8], pathsC = new GameObject[4];
        for (int i = 0; i < 8; i++) paths[i] = Path("dirigiblePath" + (i + 1), quadrants[swarmer[i]], i < 4 ? 60 : -60);
        for (int i = 0; i < 4; i++) pathsC[i] = Path("dirigiblePathC" + (i + 1), quadrants[copter[i]], -90);
        Helpers(manager.Dirigible.GetComponent<EnemyScript>(), false, manager, paths, pathsC);
        Helpers(manager.DirigibleHard.GetComponent<EnemyScript>(), true, manager, paths, pathsC);
    }

    // A boss's helpers and their routes, named alike in the Dirigibles and the Motherships:
    // swarmers along path1..path8, copters along pathC1..pathC4, and chargers.
    static void Helpers(EnemyScript boss, bool hard, LevelManager manager, GameObject[] paths, GameObject[] pathsC)
    {
        for (int i = 0; i < 8; i++) Field(boss, "path" + (i + 1), paths[i]);
        for (int i = 0; i < 4; i++) Field(boss, "pathC" + (i + 1), pathsC[i]);
        Field(boss, "smallennemy", hard ? manager.SwarmersHard : manager.Swarmers);
        Field(boss, "biggerennemy", hard ? manager.CoptersHard : manager.Copters);
        Field(boss, "Chargerennemy", hard ? manager.DirektorHard : manager.Direktor);
    }

    // The bosses' fields. The Dopler's and the Mothership's "Cannon" fires along the body's
    // front (its -y) and hits the planet through the pivot's box. The Dopler drops chargers. The
    // Mothership loops round the planet on DefPath; from a pod (SpawnL, SpawnR) it sends a swarmer
    // along path1..path8, a charger along PathMotherL/PathMotherR (found by name) and a copter along
    // pathC1..pathC4, each path moved to start at the pod; it turns into two Dirigibles.
    static void Bosses(LevelManager manager)
    {
        GameObject.Find("pivot").AddComponent<BoxCollider>();
        manager.Dopler.GetComponent<DoplerScript>().minion = manager.Direktor;
        manager.DoplerHard.GetComponent<DoplerScriptHard>().minion = manager.Direktor;
        GameObject[] bosses = { manager.Dopler, manager.DoplerHard, manager.Mothership, manager.MothershipHard };
        foreach (GameObject boss in bosses) boss.transform.Find("Cannon").localRotation = Quaternion.Euler(0, 0, 180);
        GameObject loop = new GameObject("MotherLoop");
        for (int s = 0; s < 4; s++)
            for (int p = 0; p < 4; p++)
                loop.transform.Find("segment" + s).Find("point" + p).position = Polar(p == 0 || p == 3 ? 3.5f : 4, 90 + 90 * s + 30 * p);
        Path("PathMotherL", Vector3.left * 4, 60);
        Path("PathMotherR", Vector3.right * 4, -60);
        GameObject[] paths = new GameObject[8], pathsC = new GameObject[4];
        for (int p = 0; p < 12; p++)
        {
            GameObject path = Path("MotherPath" + p, Vector3.up * 4, p % 2 == 0 ? 60 : -60);
            if (p < 8) paths[p] = path; else pathsC[p - 8] = path;
        }
        for (int i = 2; i < 4; i++)
        {
            bool hard = i == 3;
            EnemyScript mothership = bosses[i].GetComponent<EnemyScript>();
            mothership.DefPath = loop;
            mothership.transform.Find("SpawnL").localPosition = Vector3.left * 1.5f;
            mothership.transform.Find("SpawnR").localPosition = Vector3.right * 1.5f;
            Helpers(mothership, hard, manager, paths, pathsC);
            Field(mothership, hard ? "DirigibleHard" : "Dirigible", hard ? manager.DirigibleHard : manager.Dirigible);
        }
    }

    static void Field(object script, string name, object value)
    {
        script.GetType().GetField(name).SetValue(script, value);
    }

    // The results screen after a level. GradeScript's PlayPArticle is a clip event of the grade
    // letter.
    static void FirstWinScene()
    {
        MainCamera().AddComponent<FirstWin>();
        Cursor();
        new GameObject("GradeL").AddComponent<GradeScript>();
        Buttons("RateAppYes", "RateAppNo");
    }

    // The win screen and its shop (as StartScene's).
    static void WinScene()
    {
        MainCamera().AddComponent<Win>().achivmentHolder = Shop();
    }

    // The upgrade shop before a level.
    static void StartScene()
    {
        MainCamera().AddComponent<StartScript>().achivmentHolder = Shop();
        new GameObject("bckg").AddComponent<bckgCameraScript>();
    }

    // The two shops' objects: the skills on upgradeMenu, the turrets on InvertoryMenu, the in-app
    // packs on BuyMenu, whose reward plays on AdPoints, and the achievement list, which the shop
    // moves by its parent, with its Close button, out of view until opened. The shop opens on the
    // skills: the buttons of the other panels are hidden until shown. Returns the list's holder.
    static GameObject Shop()
    {
        Cursor();
        Buttons("Play", "Back", "Skills", "Invertory", "InApp", "InAppBack", "Upgrade", "Equip", "AchIcon", "moreApps", "Close",
            "Scatter", "Barrier", "Capacity", "Critical", "Damage", "Dual", "DualTime", "EnergyBlast", "Freeze", "Mega", "Speed", "Stun",
            "Item1", "Item2", "Item3", "Item4", "Item5", "Item6", "Item7",
            "aItem1", "aItem2", "aItem3", "aItem4", "aItem5", "aItem6");
        foreach (string name in new[] { "Equip", "Skills", "InAppBack" })
        {
            GameObject.Find(name).renderer.enabled = false;
            GameObject.Find(name).collider.enabled = false;
        }
        Under("upgradeMenu", "Scatter", "Barrier", "Capacity", "Critical", "Damage", "Dual", "DualTime", "EnergyBlast", "Freeze", "Mega", "Speed", "Stun");
        Under("InvertoryMenu", "Item1", "Item2", "Item3", "Item4", "Item5", "Item6", "Item7");
        Under("BuyMenu", "aItem1", "aItem2", "aItem3", "aItem4", "aItem5", "aItem6");
        GameObject holder = new GameObject("achivmentHolder");
        Under("achivments vlada", "achivmentHolder", "Close");
        GameObject.Find("Close").transform.localPosition = new Vector3(7, 9.5f, 0);
        GameObject.Find("achivments vlada").transform.position = new Vector3(-0.5f, -41.73747f, -0.55f);
        new GameObject("AdPoints").AddComponent<InAppBuy>();
        Under("AdPoints", "Number");
        return holder;
    }

    static void Under(string parent, params string[] names)
    {
        Transform p = GameObject.Find(parent).transform;
        foreach (string name in names) GameObject.Find(name).transform.parent = p;
    }

    static GameObject MainCamera()
    {
        GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
        go.AddComponent<Camera>().orthographicSize = 5;
        go.transform.position = new Vector3(0, 0, -10);
        return go;
    }

    // The controller's cursor, a child of the camera as the menus raycast from it along +z.
    static void Cursor()
    {
        GameObject cursor = new GameObject("cursor");
        cursor.transform.parent = Camera.main.transform;
        cursor.transform.localPosition = Vector3.zero;
        cursor.AddComponent<MogaCursorScript>();
    }

    // An enemy prefab: tagged "Enemy", hit through its box collider, seen by the camera through
    // its renderer, and leaving a money popup (MoneyMove) when it dies.
    public static GameObject Enemy(string name, params Type[] scripts)
    {
        GameObject enemy = Engine.Prefab(name, scripts);
        enemy.tag = "Enemy";
        enemy.AddComponent<BoxCollider>();
        enemy.AddComponent<MeshRenderer>();
        foreach (EnemyScript script in enemy.GetComponents<EnemyScript>())
            script.Moneyy = Engine.Prefab("Money", typeof(MoneyMove));
        return enemy;
    }

    // A ProBomber: the armour round its body and the "Driller" at its front take its hits.
    static GameObject Bomber(string name, Type script)
    {
        GameObject bomber = Enemy(name, script);
        Part(bomber.transform, "Armour", typeof(ProBomberDmg), Vector3.zero, 1.2f);
        Part(bomber.transform, "Driller", typeof(ProBomberDmg), Vector3.up, 0.6f);
        return bomber;
    }

    // A Mothership: its head and its two pods, under "BAM1_group", take its hits.
    static GameObject Mothership(string name, Type script)
    {
        GameObject mothership = Enemy(name, script);
        Transform group = mothership.transform.Find("BAM1_group");
        Part(group, "BodyHead", typeof(MothershipPartsScript), Vector3.zero, 1.2f);
        Part(group, "leftSide1", typeof(MothershipPartsScript), Vector3.left * 1.5f, 1);
        Part(group, "rightSide1", typeof(MothershipPartsScript), Vector3.right * 1.5f, 1);
        return mothership;
    }

    // A part with its own collider and script; a part at the centre, larger than the body's box,
    // is hit before the body.
    static void Part(Transform parent, string name, Type script, Vector3 position, float size)
    {
        Transform part = parent.Find(name);
        part.gameObject.AddComponent(script);
        part.gameObject.AddComponent<BoxCollider>();
        part.localPosition = position;
        part.localScale = Vector3.one * size;
    }

    // A path as the movers read it: each child a segment of four points (start, control1,
    // control2, end). This one sweeps from the start round the planet by turn degrees to 4
    // units out, then in to the planet at the origin.
    static GameObject Path(string name, Vector3 start, float turn)
    {
        GameObject path = new GameObject(name);
        float r = start.magnitude, a = Mathf.Atan2(start.y, start.x) * Mathf.Rad2Deg;
        Vector3 middle = Polar(4, a + turn);
        Vector3[][] segments =
        {
            new[] { start, Polar(r - (r - 4) / 3, a + turn / 3), Polar(r - 2 * (r - 4) / 3, a + 2 * turn / 3), middle },
            new[] { middle, middle * 2 / 3f, middle / 3, Vector3.zero },
        };
        for (int s = 0; s < segments.Length; s++)
            for (int p = 0; p < 4; p++)
                path.transform.Find("segment" + s).Find("point" + p).position = segments[s][p];
        return path;
    }

    static Vector3 Polar(float radius, float degrees)
    {
        return Quaternion.Euler(0, 0, degrees) * Vector3.right * radius;
    }

    // The tappable objects, each with a box collider, laid out one unit apart away from the
    // centre, where the blank objects stand.
    static void Buttons(params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            GameObject go = new GameObject(names[i]);
            go.AddComponent<BoxCollider>();
            go.transform.position = new Vector3(-7.5f + i % 15, -4.5f + i / 15, 0);
        }
    }
}
