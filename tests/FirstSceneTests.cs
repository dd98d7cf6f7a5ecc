/*
 * Checks the save-slot scene: a new game in an empty slot, loading a used slot, deleting a slot
 * behind a confirmation, and the routes back to the menu, into survival and to the tutorial scene.
 * Slot n keeps a summary string in SaveN, three values separated by blank lines, and its data in
 * keys prefixed with n, such as nMoney, nLevel and nPlayerDamage. Setup callbacks seed prefs and
 * statics, and the slot labels asserted right after start show that the scene reads those values.
 */
using UnityEngine;
using Xunit;

public class FirstSceneTests
{
    /// <summary>
    /// Reads the text shown by a named object's TextMesh, which is how the slot labels are checked.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

    [Fact]
    public void NewGameInAnEmptySlotGoesToLoading()
    {
        // Money is set to 500 first, so the 0 after the tap shows that a new game resets it.
        Game.Start("FirstScene", () => PlayerScript.money = 500);
        Assert.Equal("New Game", Text("Save2Text"));
        Host.Tap("Save2");
        Assert.Equal(2, PlayerScript.loadedSave);
        Assert.Equal(0, PlayerScript.money);
        // The new summary holds level 1 and two zero counts, and the slot starts with player
        // damage 18 and its DamageThing flag at 1.
        Assert.Equal("Level: 1\n\n0\n\n0", PlayerPrefs.GetString("Save2"));
        Assert.Equal(18, PlayerPrefs.GetInt("2PlayerDamage"));
        Assert.Equal(1, PlayerPrefs.GetInt("2DamageThing"));
        // Compared with whatever saveInvertory returns for the fresh state, so this holds for any
        // format that method uses.
        Assert.Equal(PlayerScript.saveInvertory(), PlayerPrefs.GetString("2Invertory"));
        Host.Event("Load");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Fact]
    public void UsedSlotLoadsItsKeysAndScalesOldDamageOnce()
    {
        Game.Start("FirstScene", () =>
        {
            PlayerPrefs.SetString("Save1", "Level: 4\n\n250\n\n7");
            PlayerPrefs.SetInt("1PlayerDamage", 10);
            PlayerPrefs.SetInt("1Money", 250);
            PlayerPrefs.SetInt("1Level", 4);
            PlayerPrefs.SetString("1Invertory", "turretsDefault;0;0;0;0;0;0;0;1#");
        });
        Assert.Equal("Level: 4\n\n250\n\n7", Text("Save1Text"));
        Host.Tap("Save1");
        Assert.Equal(1, PlayerScript.loadedSave);
        // Slot 1 has PlayerDamage 10 but no 1DamageThing, so loading turns the damage into 13 in
        // memory and in prefs and sets the flag; the third start has the flag already set and
        // keeps 10.
        Assert.Equal(13, PlayerScript.playerDamage);
        Assert.Equal(13, PlayerPrefs.GetInt("1PlayerDamage"));
        Assert.Equal(1, PlayerPrefs.GetInt("1DamageThing"));
        Assert.Equal(250, PlayerScript.money);
        Assert.Equal(4, LevelManager.Level);
        // Assert.Single also fails unless exactly one item was parsed from the one-entry inventory
        // string.
        Assert.Equal("turretsDefault", Assert.Single(PlayerScript.Invertory).Name);

        Game.NoErrors();
        Game.Start("FirstScene", () =>
        {
            PlayerPrefs.SetString("Save3", "Level: 2\n\n0\n\n0");
            PlayerPrefs.SetInt("3PlayerDamage", 10);
            PlayerPrefs.SetInt("3DamageThing", 1);
            PlayerPrefs.SetInt("3Level", 2);
        });
        Host.Tap("Save3");
        Assert.Equal(3, PlayerScript.loadedSave);
        Assert.Equal(10, PlayerScript.playerDamage);
        Assert.Equal(2, LevelManager.Level);
        Game.NoErrors();
    }

    [Fact]
    public void DeleteAsksFirstAndEmptiesOnlyThatSlot()
    {
        Game.Start("FirstScene", () =>
        {
            PlayerPrefs.SetString("Save1", "Level: 5\n\n100\n\n0");
            PlayerPrefs.SetInt("1Money", 100);
            PlayerPrefs.SetString("Save2", "Level: 3\n\n200\n\n0");
            PlayerPrefs.SetInt("2Money", 200);
            PlayerScript.loadedSave = 1;
        });
        Host.Tap("Save2Delete");
        // Save2Delete only plays the confirmation's animation; a Save2 tap while it shows must not
        // load slot 2, and No keeps the summary.
        Assert.True(GameObject.Find("AreYouSure").animation.IsPlaying("rateAppAnimation 2"));
        Host.Tap("Save2");
        Assert.Equal(1, PlayerScript.loadedSave);
        Host.Tap("RateAppNo");
        Assert.Equal("Level: 3\n\n200\n\n0", PlayerPrefs.GetString("Save2"));

        Host.Tap("Save2Delete");
        Host.Tap("RateAppYes");
        // Save2 now reads empty, which GetString also gives for a removed key, while slot 1's
        // summary and money are untouched.
        Assert.Equal("", PlayerPrefs.GetString("Save2"));
        Assert.Equal("Level: 5\n\n100\n\n0", PlayerPrefs.GetString("Save1"));
        Assert.Equal(100, PlayerPrefs.GetInt("1Money"));

        // This round trip ends back in FirstScene, so the labels checked after the extra frame are
        // built anew from the stored prefs.
        Host.Key("Escape");
        Host.Event("Load2");
        Host.Event("Load");
        Host.Tap("Campain");
        Host.Event("Load");
        Host.Frame();
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Assert.Equal("New Game", Text("Save2Text"));
        Assert.Equal("Level: 5\n\n100\n\n0", Text("Save1Text"));
        Game.NoErrors();
    }

    [Fact]
    public void BackSurvivalAndTheStartSceneRoute()
    {
        Game.Start("FirstScene");
        Host.Tap("Back");
        // Back sets BeginScript.Back, and the Load2 event, not Load, is the one that returns to
        // BeginScene.
        Assert.True(BeginScript.Back);
        Host.Event("Load2");
        Assert.Equal("BeginScene", Application.loadedLevelName);

        Game.NoErrors();
        Game.Start("FirstScene", () =>
        {
            BeginScript.Survival = 1;
            PlayerPrefs.SetString("Save3", "Level: 2\n\n0\n\n0");
            PlayerPrefs.SetInt("3DamageThing", 1);
            PlayerPrefs.SetInt("Tutorial", 1);
            PlayerPrefs.SetInt("Tutorial2", 1);
        });
        // In Survival the hidden delete buttons can't be tapped.
        Host.Tap("Save3Delete");
        Host.Tap("RateAppYes");
        Assert.Equal("Level: 2\n\n0\n\n0", PlayerPrefs.GetString("Save3"));
        Host.Tap("Save1");
        // With Survival set, an empty slot is not started: nothing is loaded and Save1 stays
        // empty, while the used slot 3 still leads to LoadingScene.
        Assert.Equal(0, PlayerScript.loadedSave);
        Assert.Equal("", PlayerPrefs.GetString("Save1"));
        Host.Tap("Save3");
        Assert.Equal(3, PlayerScript.loadedSave);
        Host.Event("Load");
        Assert.Equal("LoadingScene", Application.loadedLevelName);

        Game.NoErrors();
        Game.Start("FirstScene", () =>
        {
            PlayerPrefs.SetInt("Tutorial", 1);
            PlayerPrefs.SetInt("Tutorial2", 1);
        });
        // Only the two tutorial flags differ from the first test's setup, and with them a new game
        // leads to StartScene instead of LoadingScene.
        Host.Tap("Save1");
        Host.Event("Load");
        Assert.Equal("StartScene", Application.loadedLevelName);
        Game.NoErrors();
    }
}
