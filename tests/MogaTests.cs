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
        for (int i = 0; i < 300 && Mathf.Abs(cursor.position.x - target.x) > 0.2f; i++) Host.Frame();
        Moga_Input.SetAxis("Horizontal", 0);
        Moga_Input.SetAxis("Vertical", -Mathf.Sign(target.y));
        for (int i = 0; i < 300 && Mathf.Abs(cursor.position.y - target.y) > 0.2f; i++) Host.Frame();
        Moga_Input.SetAxis("Vertical", 0);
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
}
