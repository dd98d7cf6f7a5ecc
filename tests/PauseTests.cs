/*
 * Checks the pause menu of level 7. Pausing by Escape or the ButtonPause tap sets timeScale to 0
 * and brings the menu into view, and resuming restores time and moves the menu away. Restart and
 * MainMenu clear the pause and route by game mode. The settings buttons toggle music, sound and
 * the joypad, write each choice to PlayerPrefs at once, and leave the game paused.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    /// <summary>
    /// Starts level 7, setting Survival to 1 inside the start callback when asked, so the mode is
    /// in place as the level starts.
    /// </summary>
    static void Level(bool survival = false)
    {
        Game.Level(7, () => { if (survival) BeginScript.Survival = 1; });
    }

    // Pauses with the key or the button and lets the menu slide into view.
    static void Pause(string how)
    {
        // Escape is sent as a key press, and any other name is tapped as an on-screen object.
        if (how == "Escape") Host.Key(how); else Host.Tap(how);
        Host.Wait(0.5f);
    }

    [Fact]
    public void EscapeOrButtonPausePausesAndResumeOrButtonPauseResumes()
    {
        Level();
        Transform menu = GameObject.Find("PauseMenu").transform;
        // Each pair is a pause action and its matching resume. Escape is undone by the Resume
        // button, while ButtonPause toggles both ways.
        foreach (string[] pair in new[] { new[] { "Escape", "Resume" }, new[] { "ButtonPause", "ButtonPause" } })
        {
            Pause(pair[0]);
            Assert.True(LevelManager.paused);
            Assert.Equal(0, Time.timeScale);
            // While paused, the menu sits at y -0.5 (checked to 3 decimals). After resuming it is
            // back at y 10.
            Assert.Equal(-0.5f, menu.position.y, 3);
            // Time.time must not advance over a one-second wait, which shows that timeScale 0
            // really stops game time.
            float time = Time.time;
            Host.Wait(1);
            Assert.Equal(time, Time.time);

            Host.Tap(pair[1]);
            Assert.False(LevelManager.paused);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(10, menu.position.y);
        }
        Game.NoErrors();
    }

    [Fact]
    public void RestartGoesThroughTheShopInACampaignAndToLevelOneInSurvival()
    {
        Level();
        Pause("ButtonPause");
        Host.Tap("Restart");
        // In a campaign, Restart first lands in LoadingScene with the restart flag set and time
        // running again. After 0.1 s the loading scene sends the player on to the shop in
        // StartScene.
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.True(PauseScript.restart);
        Assert.Equal(1, Time.timeScale);
        Host.Wait(0.1f);
        Assert.Equal("StartScene", Application.loadedLevelName);
        Game.NoErrors();

        Level(true);
        Pause("ButtonPause");
        Host.Tap("Restart");
        // In Survival the same tap skips both the loading scene and the shop. Level 1 starts in
        // PlayScene, the restart flag stays clear and the game is unpaused.
        Assert.Equal("PlayScene", Application.loadedLevelName);
        Assert.Equal(1, LevelManager.Level);
        Assert.False(PauseScript.restart);
        Assert.False(LevelManager.paused);
        Assert.Equal(1, Time.timeScale);
        Game.NoErrors();
    }

    [Fact]
    public void MainMenuGoesBackToTheMainMenu()
    {
        Level();
        Pause("Escape");
        Host.Tap("MainMenu");
        Assert.Equal("BeginScene", Application.loadedLevelName);
        // Leaving for BeginScene sets BeginScript.Back and lifts the pause, so the menu scene runs
        // at normal speed.
        Assert.True(BeginScript.Back);
        Assert.False(LevelManager.paused);
        Assert.Equal(1, Time.timeScale);
        Game.NoErrors();
    }

    [Fact]
    public void SettingsToggleAndSaveMusicSoundAndTheJoypad()
    {
        Level();
        Pause("Escape");
        Host.Tap("SettingsMusic");
        Assert.False(BeginScript.musicOn);
        // Each toggle is stored at once as 0 or 1 under its PlayerPrefs key, and the MusicBasic
        // playback follows the music flag both ways.
        Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
        Assert.False(GameObject.Find("MusicBasic").audio.isPlaying);
        Host.Tap("SettingsMusic");
        Assert.True(BeginScript.musicOn);
        Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
        Assert.True(GameObject.Find("MusicBasic").audio.isPlaying);

        Host.Tap("SettingsSound");
        Assert.False(BeginScript.soundOn);
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn"));

        // The joypad's stick is placed at 15% of the screen when turned on.
        GUITexture stick = GameObject.Find("Single Joystick").guiTexture;
        Host.Tap("SettingsJoyPad");
        Assert.Equal(1, BeginScript.JoyPosition);
        Assert.Equal(1, PlayerPrefs.GetInt("JoyPosition"));
        Assert.True(stick.enabled);
        // On a 1280 by 800 screen, 15% puts the stick's centre (its inset origin plus half its
        // size) at x 192 and y 120, checked to 2 decimals.
        Assert.Equal(1280 * 0.15f, stick.pixelInset.x + stick.pixelInset.width / 2, 2);
        Assert.Equal(800 * 0.15f, stick.pixelInset.y + stick.pixelInset.height / 2, 2);
        Host.Tap("SettingsJoyPad");
        Assert.Equal(0, BeginScript.JoyPosition);
        Assert.Equal(0, PlayerPrefs.GetInt("JoyPosition"));
        Assert.False(stick.enabled);
        // None of the settings taps lifts the pause.
        Assert.True(LevelManager.paused);
        Game.NoErrors();
    }
}
