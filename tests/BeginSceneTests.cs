/*
 * Drives the main-menu scene through taps, key presses and animation events, then checks the
 * static settings, the stored prefs and the calls recorded for the platform layer. Each case seeds
 * state through Game.Start, optionally with a setup callback, before acting on it.
 */
using UnityEngine;
using Xunit;

public class BeginSceneTests
{
    [Fact]
    public void MainMenuSettingsAndCampaign()
    {
        Game.Start("BeginScene");
        Host.Tap("SettingsMusic");
        Host.Tap("SettingsSound");
        Host.Tap("SettingsJoyPad");
        Assert.False(BeginScript.musicOn);
        Assert.False(BeginScript.soundOn);
        Assert.Equal(1, BeginScript.JoyPosition);
        // GetInt gives 0 for an absent key too, so these two zero checks would also pass if
        // nothing were stored; only JoyPosition's 1 proves a write.
        Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("JoyPosition"));

        Host.Tap("moreApps");
        Assert.True(Game.Called("moreapps()"));
        Host.Tap("Campain");
        // The scene name is read only after the Load animation event has been fired, not straight
        // after the tap.
        Host.Event("Load");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Assert.Equal(0, BeginScript.Survival);
        Game.NoErrors();
    }

    [Fact]
    public void SurvivalNeedsASave()
    {
        Game.Start("BeginScene");
        Host.Tap("Survival");
        // Without a Save2 string the tap must not start the camera's MovLeft move; once the setup
        // callback stores one, the same tap does.
        Assert.False(Camera.main.animation.IsPlaying("MovLeft"));

        Game.Start("BeginScene", () => PlayerPrefs.SetString("Save2", "Level 3"));
        Host.Tap("Survival");
        Assert.True(Camera.main.animation.IsPlaying("MovLeft"));
        Host.Event("Load");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Assert.Equal(1, BeginScript.Survival);
        Game.NoErrors();
    }

    [Fact]
    public void EscapeAndQuitSaveAchievementsAndShowTheExitAd()
    {
        Game.Start("BeginScene");
        // Deleting the key after Start means the eight zeros checked next must come from the exit
        // path itself.
        PlayerPrefs.DeleteKey("achievements");
        Host.Key("Escape");
        Assert.Equal("0|0|0|0|0|0|0|0", PlayerPrefs.GetString("achievements"));
        // Assert.Single with a value checks that ShowAdOnExit() appears exactly once; other calls
        // may also be in the list.
        Assert.Single(AndroidJavaObject.calls, "ShowAdOnExit()");

        Game.Start("BeginScene");
        PlayerPrefs.DeleteKey("achievements");
        Host.Tap("Quit");
        Assert.Equal("0|0|0|0|0|0|0|0", PlayerPrefs.GetString("achievements"));
        Assert.Single(AndroidJavaObject.calls, "ShowAdOnExit()");
        Game.NoErrors();
    }
}
