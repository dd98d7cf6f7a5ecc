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
