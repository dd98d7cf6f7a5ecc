/*
 * Drives the game with a simulated Moga controller. In BeginScene the stick moves an on-screen
 * cursor onto a button, A presses it and B backs out toward the exit ad. In PlayScene, Start
 * toggles the pause and timeScale, and holding A fires where the stick aims. Each test connects
 * the controller with Moga_Input.Connect before giving any input.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MogaTests
{
    [Fact]
    public void ControllerCursorTapsAndBacksOutOfTheMainMenu()
    {
        Game.Start("BeginScene");
        Moga_Input.Connect(true);
        Vector3 target = GameObject.Find("SettingsMusic").transform.position;
        Transform cursor = GameObject.Find("cursor").transform;
        Moga_Input.SetAxis("Horizontal", Mathf.Sign(target.x));
        // The axis stays held while frames run until the cursor is within 0.2 of the target on
        // that axis, capped at 300 frames. The axis is then zeroed so the cursor stops before the
        // other axis is driven.
        for (int i = 0; i < 300 && Mathf.Abs(cursor.position.x - target.x) > 0.2f; i++) Host.Frame();
        Moga_Input.SetAxis("Horizontal", 0);
        // The vertical axis is negated because the stick's vertical reading runs opposite to world
        // y, as the play-scene test also relies on.
        Moga_Input.SetAxis("Vertical", -Mathf.Sign(target.y));
        for (int i = 0; i < 300 && Mathf.Abs(cursor.position.y - target.y) > 0.2f; i++) Host.Frame();
        Moga_Input.SetAxis("Vertical", 0);
        // The cursor's first child becomes visible once the cursor rests on the settings button.
        Assert.True(GameObject.Find("cursor").transform.GetChild(0).renderer.enabled);

        Moga_Input.Press("A");
        Host.Frame();
        Host.Frame();
        Moga_Input.Release("A");
        Host.Frame();
        Host.Frame();
        Assert.False(BeginScript.musicOn);

        Moga_Input.Press("B");
        Host.Frame();
        Moga_Input.Release("B");
        Host.Frame();
        Host.Frame();
        Assert.True(Game.Called("ShowAdOnExit()"));
        Game.NoErrors();
    }

    /// <summary>
    /// Press, one frame, release, then two frames, so the down and up of the button land on
    /// separate frames before the caller checks the result.
    /// </summary>
    static void Click(string button)
    {
        Moga_Input.Press(button);
        Host.Frame();
        Moga_Input.Release(button);
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void InPlaySceneStartPausesAndResumesAndAFiresWhereTheStickAims()
    {
        Game.Level(2);
        // Waits 9 seconds into level 2 before connecting, so enemies exist for the firing check
        // further down.
        Host.Wait(9);
        Moga_Input.Connect(true);
        Click("Start");
        Assert.True(LevelManager.paused);
        Assert.Equal(0, Time.timeScale);
        Click("Start");
        Assert.False(LevelManager.paused);
        Assert.Equal(1, Time.timeScale);

        EnemyScript target = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyScript>()).First(e => e.Colission);
        // The stick points at the enemy (its vertical axis is read upside down) and A holds the fire.
        Moga_Input.Press("A");
        // The stick is re-aimed at the enemy's position every frame. The loop stops once
        // lifePoints drop below startLife, or after 60 frames.
        for (int i = 0; i < 60 && target.lifePoints == target.startLife; i++)
        {
            Moga_Input.SetAxis("Horizontal", target.transform.position.x);
            Moga_Input.SetAxis("Vertical", -target.transform.position.y);
            Host.Frame();
        }
        Assert.True(target.lifePoints < target.startLife);
        Game.NoErrors();
    }
}
