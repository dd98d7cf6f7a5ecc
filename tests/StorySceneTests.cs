using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class StorySceneTests
{
    // Holds a finger on the enemy nearest the planet, so the turret turns to it and fires, at
    // real time until the condition holds; then lifts it.
    static void ShootUntil(Func<bool> condition)
    {
        Game.Until(() =>
        {
            if (condition()) return true;
            GameObject target = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => e.transform.position.magnitude).FirstOrDefault();
            if (target != null)
            {
                if (!Input.GetMouseButton(0)) Engine.PressPointer();
                Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
                Engine.PointerTo(p.x, p.y);
            }
            return false;
        }, 90);
        Engine.ReleasePointer();
        Host.Frame();
    }

    // The tutorial has paused the game on the button's prompt and lit the button.
    static bool Asked(string button) { return Time.timeScale == 0 && GameObject.Find(button).collider.enabled; }

    // Taps the button when asked, at real time as a player does, and waits for the game to go on.
    static void UseWhenAsked(string button)
    {
        ShootUntil(() => Asked(button));
        Host.Paced = true;
        Host.Tap(button);
        Game.Until(() => Time.timeScale == 1);
    }

    static void RealWait(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        Game.Until(() => clock.Elapsed.TotalSeconds >= seconds);
    }

    [Fact]
    public void NewSlotGoesThroughTheTutorialToTheLevels()
    {
        Game.Start("FirstScene");
        Host.Tap("Save1");
        Host.Event("Load");
        Host.Wait(0.5f);
        Assert.Equal("StoryScene", Application.loadedLevelName);
        Assert.Equal(-10, LevelManager.Level);
        Assert.Equal(500, PlayerScript.MaxHP);
        Assert.Equal(7, PlayerScript.Invertory.Length);
        Assert.Equal("turretsDamage2", PlayerScript.Invertory[6].Name);

        // The greeting pauses the game until a tap; then the training swarms come.
        TextMesh panel = GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>();
        Game.Until(() => panel.text.StartsWith("Ten-hut"));
        RealWait(2);
        Assert.Equal(0, Time.timeScale);
        Game.TapUntil(() => panel.text.StartsWith("Touch the screen"));

        // Each super weapon is armed in turn and its prompt waits for its button; a tap elsewhere
        // does not go on.
        ShootUntil(() => Asked("FireImg"));
        Engine.PressPointer();
        Host.Frame();
        Engine.ReleasePointer();
        RealWait(3);
        Assert.Equal(0, Time.timeScale);
        UseWhenAsked("FireImg");
        Assert.Equal(120, PlayerScript.iceDmg);
        UseWhenAsked("CloneImg");
        Host.Frame();
        Assert.True(PlayerScript.clone);
        UseWhenAsked("MegaImg");
        Assert.Equal(1, PlayerScript.chargedBlast);

        // When the training enemies are gone, "Well done" waits for a tap, and the slot's stats
        // come back with the reward.
        ShootUntil(() => panel.text.StartsWith("Well done"));
        Assert.Equal(0, GameObject.Find("Manager").GetComponent<LevelManager>().numberOfEnemys);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Game.TapUntil(() => Application.loadedLevelName == "LoadingScene");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.Equal(300, PlayerScript.money);
        Assert.Equal(50, PlayerScript.energyPoints);
        Assert.Equal(1, LevelManager.Level);
        Assert.Equal(100, PlayerScript.MaxHP);
        Assert.Equal(60, PlayerScript.iceDmg);
        Host.Wait(0.1f);
        Assert.Equal("PlayScene", Application.loadedLevelName);
        Game.NoErrors();
    }
}
