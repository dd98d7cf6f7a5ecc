using UnityEngine;
using Xunit;

public class JoystickTests
{
    // A level started from a loaded slot, past the tutorial, with the joystick setting given.
    static PlayerScript Level(int joyPosition)
    {
        Game.Level(1, () => BeginScript.JoyPosition = joyPosition);
        return GameObject.Find("pivot").GetComponent<PlayerScript>();
    }

    [Fact]
    public void TheStickTurnsTheTurretAndHidesWhenTheTouchEnds()
    {
        PlayerScript player = Level(1);
        GameObject stick = GameObject.Find("Single Joystick");
        Joystick joystick = stick.GetComponent<Joystick>();

        // The finger goes down mid-screen, then moves up and to the left of where it began.
        Engine.PointerTo(640, 400);
        Engine.PressPointer();
        Host.Frame();
        Assert.True(stick.guiTexture.enabled);
        Assert.True(player.WeaponOn);
        // The stick reads the finger after the turret's Update, which steers by it a frame later.
        Engine.PointerTo(540, 500);
        Host.Frame();
        Host.Frame();
        Assert.Equal(new Vector2(-1, 1).normalized, joystick.position);
        // The turret faces up and to the left, where the stick is pushed (0 faces up).
        Assert.Equal(45, player.transform.eulerAngles.z, 2);
        Assert.True(player.WeaponOn);

        Engine.ReleasePointer();
        Host.Frame();
        Assert.False(stick.guiTexture.enabled);
        Host.Frame();
        Assert.Equal(Vector2.zero, joystick.position);
        Assert.False(player.WeaponOn);
        Game.NoErrors();
    }

    [Fact]
    public void WithoutTheStickTheTurretFollowsTheTouch()
    {
        PlayerScript player = Level(0);
        GameObject stick = GameObject.Find("Single Joystick");

        // A finger held up and to the right of the planet at the centre.
        Engine.PointerTo(640, 400);
        Engine.PressPointer();
        Host.Frame();
        Engine.PointerTo(640 + 300, 400 + 300);
        Host.Wait(0.5f);
        Assert.False(stick.guiTexture.enabled);
        Assert.Equal(Vector2.zero, stick.GetComponent<Joystick>().position);
        Vector3 touch = Camera.main.ScreenToWorldPoint(new Vector3(940, 700, 2));
        float angle = Mathf.Atan2(touch.y, touch.x) * Mathf.Rad2Deg - 90 + 360;
        Assert.Equal(angle, player.transform.eulerAngles.z, 2);
        Assert.True(player.WeaponOn);
        Game.NoErrors();
    }
}
