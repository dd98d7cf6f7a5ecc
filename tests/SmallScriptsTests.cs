using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScriptsTests
{
    // Every half second the readout shows the average frame rate: red below 15, yellow below 25,
    // otherwise green.
    [Fact]
    public void TheFpsReadoutShowsTheAverageFrameRateInItsColour()
    {
        Game.Level(1);
        GUIText fps = GameObject.Find("FPS").guiText;
        Assert.Equal(800 / 20, fps.fontSize);
        foreach (var (frame, text, colour) in new[] { (1 / 30f, "30.00 FPS", Color.green), (1 / 20f, "20.00 FPS", Color.yellow), (1 / 10f, "10.00 FPS", Color.red) })
        {
            for (int i = 0; i < 1.3f / frame; i++) Engine.Frame(frame); // the last whole interval at this rate
            Assert.Equal(text, fps.text);
            Assert.Equal(colour, fps.material.color);
        }
        Game.NoErrors();
    }

    // A shot-down enemy leaves its points as "+N", which rises and fades out in a second.
    [Fact]
    public void TheMoneyPopupShowsThePointsThenRisesAndFades()
    {
        Game.Level(1);
        GameObject money = null;
        Engine.PressPointer();
        for (int i = 0; i < 3000 && money == null; i++)
        {
            GameObject target = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => e.transform.position.magnitude).FirstOrDefault();
            if (target != null)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
                Engine.PointerTo(p.x, p.y);
            }
            Host.Frame();
            money = GameObject.Find("Money(Clone)");
        }
        Engine.ReleasePointer();
        Assert.Matches(@"^\+1[0-8]$", money.GetComponent<TextMesh>().text);
        Assert.True(money.renderer.enabled && money.transform.GetChild(0).renderer.enabled);
        float y = money.transform.position.y;
        Host.Wait(1);
        Assert.Equal(y + 1, money.transform.position.y, 3);
        Assert.InRange(money.renderer.material.color.a, -0.01f, 0.01f);
        Assert.Equal(money.renderer.material.color, money.transform.GetChild(0).renderer.material.color);
        Game.NoErrors();
    }

    // The turret's firing clip emits on systems 1 and 2 (3 each) and 3 and 4 (2 each), and plays
    // 5 and 6; an unset system is skipped.
    [Fact]
    public void TheTurretClipEventsEmitAndPlayTheirSystems()
    {
        Game.Level(1);
        EmitParticle guns = GameObject.Find("turret").GetComponent<EmitParticle>();
        guns.sistem6 = null;
        foreach (string clipEvent in new[] { "funkcija", "funkcija1", "funkcija3", "funkcija4" }) Host.Event(clipEvent, "turret");
        Assert.Equal(new[] { 3, 3, 2, 2 }, new[] { guns.sistem1, guns.sistem2, guns.sistem3, guns.sistem4 }.Select(s => s.particleCount));
        Assert.True(guns.sistem5.isPlaying);
        Game.NoErrors();
    }
}
