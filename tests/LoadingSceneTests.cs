/*
 * Starts LoadingScene under different saved states to check where it routes and how a tap changes
 * the on-screen text. A first game goes to StoryScene. The Tutorial key sends a reset player to
 * PlayScene, and so does Survival mode. A pending restart goes back to StartScene.
 */
using UnityEngine;
using Xunit;

public class LoadingSceneTests
{
    [Fact]
    public void FirstGameLoadsTheStoryAndATapAnswers()
    {
        Game.Start("LoadingScene");
        Assert.True(GameObject.Find("assault1").animation.isPlaying);
        Assert.False(GameObject.Find("assault2").animation.isPlaying);
        TextMesh text = GameObject.Find("text").GetComponent<TextMesh>();
        // One press and one frame must replace the text with one of the five fixed messages. Which
        // one appears depends on a random roll, so any of them passes.
        Engine.PressPointer();
        Host.Frame();
        Assert.Contains(text.text, new[] { "Stop Clicking!!\nIm working!!!", "Leave me Alone!!!",
            "I wont load any faster\nno matter how much you click!", "I don't think we're\nin kansas anymore!",
            "These aren't the\ndroids you're looking for!" });
        Assert.Equal("StoryScene", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Fact]
    public void AMessageShowsAfterATapThatHidTheText()
    {
        // The finger is down as the screen appears and taps again on the next frame; with seed 2
        // the first tap rolls 12, which hides the text, and the second rolls 6, a message.
        Game.Start("LoadingScene", () => { Random.InitState(2); Engine.PressPointer(); });
        TextMesh text = GameObject.Find("text").GetComponent<TextMesh>();
        Renderer shown = text.renderer;
        // The renderer is already disabled because the press made before the scene started rolled
        // the value that hides the text.
        Assert.False(shown.enabled);
        Engine.PressPointer();
        Host.Frame();
        Assert.Equal("I don't think we're\nin kansas anymore!", text.text);
        Assert.True(shown.enabled);
        Game.NoErrors();
    }

    [Fact]
    public void TutorialRestartAndSurvivalRoutes()
    {
        Game.Start("LoadingScene", () => { PlayerScript.Reset(); PlayerPrefs.SetInt("Tutorial", 1); });
        Host.Frame();
        Assert.Equal("PlayScene", Application.loadedLevelName);

        Game.NoErrors();
        // With PauseScript.restart set, the load ends in StartScene and the flag is cleared, as
        // the assertion after it checks.
        Game.Start("LoadingScene", () => { PlayerPrefs.SetInt("Tutorial", 1); PauseScript.restart = true; });
        Host.Frame();
        Assert.Equal("StartScene", Application.loadedLevelName);
        Assert.False(PauseScript.restart);

        Game.NoErrors();
        Game.Start("LoadingScene", () => { PlayerScript.Reset(); BeginScript.Survival = 1; });
        Host.Frame();
        Assert.Equal("PlayScene", Application.loadedLevelName);
        Game.NoErrors();
    }
}
