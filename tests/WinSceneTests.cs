/*
 * Starts WinScene as if a level had just been won in slot 1, and checks what happens on arrival.
 * The level advances, the round's points and multiplier reset, the slot is saved, and a turret
 * unlocks at levels 5, 10, 15, 20, 25 and 30. The win screen also holds a shop, so several of the
 * shared StartSceneTests checks run here too. AfterTutorial marks the upgrade tutorial done.
 * Without it, a first win walks the player through that tutorial.
 */
using UnityEngine;
using Xunit;

public class WinSceneTests
{
    // What a player holds when FirstWin's Load event brings them here: a new game in slot 1 with
    // the round's winnings and counters.
    static void WonLevel(int level)
    {
        // Reset comes first, so the fields set after it are the only non-default values the scene
        // sees.
        PlayerScript.Reset();
        PlayerScript.loadedSave = 1;
        LevelManager.Level = level;
        PlayerScript.money = 600;
        PlayerScript.energyPoints = 40;
        PlayerScript.gainedPoints = 1200;
        PlayerScript.multiplier = 7;
    }

    /// <summary>
    /// Adds the Tutorial2 key to WonLevel, so the upgrade tutorial does not start.
    /// </summary>
    static void AfterTutorial(int level)
    {
        WonLevel(level);
        PlayerPrefs.SetInt("Tutorial2", 1);
    }

    static TextMesh Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>(); }

    [Fact]
    public void WonLevelFiveUnlocksATurretAndTheShopBuysEquipsAndPlays()
    {
        Game.Start("WinScene", () => AfterTutorial(5));
        // Winning level 5 unlocks item index 4 and moves to level 6. It also zeroes gainedPoints,
        // sets the multiplier back to 1 and writes the 600 money to the slot on arrival.
        Assert.True(PlayerScript.Invertory[4].Unlocked);
        Assert.Equal(6, LevelManager.Level);
        Assert.Equal(0, PlayerScript.gainedPoints);
        Assert.Equal(1, PlayerScript.multiplier);
        Assert.Equal(600, PlayerPrefs.GetInt("1Money"));

        // Waits 1.1 seconds before any tap, then equips the newly unlocked Item5, which is index
        // 4.
        Host.Wait(1.1f);
        Host.Tap("Item5");
        Host.Tap("Item5");
        Host.Tap("Equip");
        Assert.Equal(4, PlayerScript.equipped);
        Host.Tap("Skills");

        // While the achievements panel is open, the Damage and Upgrade taps buy nothing and damage
        // stays 18. Only after Close slides the panel away does a buy go through.
        Host.Tap("AchIcon");
        Assert.True(Game.Called("ShowAchievements()"));
        Assert.Equal(-5.275394f, GameObject.Find("achivments vlada").transform.position.y);
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        Assert.Equal(18, PlayerScript.playerDamage);
        Host.Tap("Close");
        Host.Wait(0.5f);
        Assert.Equal(-41.73747f, GameObject.Find("achivments vlada").transform.position.y);
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        // One Damage level raises damage from 18 to 22 and costs 500, leaving 100 of the 600.
        Assert.Equal(22, PlayerScript.playerDamage);
        Assert.Equal(100, PlayerScript.money);
        Assert.True(Game.Called("UpgradeSkill(IntenseShooter)"));

        Host.Tap("Play");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        // Play writes the advanced level 6, damage 22 and equipped index 4 to the slot keys, and
        // the summary reads level 6, 100 money and 40 energy.
        Assert.Equal(6, PlayerPrefs.GetInt("1Level"));
        Assert.Equal(22, PlayerPrefs.GetInt("1PlayerDamage"));
        Assert.Equal(4, PlayerPrefs.GetInt("1Equipped"));
        Assert.Equal("Level: 6\n\n100\n\n40", PlayerPrefs.GetString("Save1"));
        Game.NoErrors();
    }

    [Fact]
    public void FirstWinWalksTheUpgradeTutorialThroughTwoBuys()
    {
        Game.Start("WinScene", () => WonLevel(1));
        // The opening words of the bubble mark each tutorial step. Plain steps advance by taps at
        // the screen centre, while the steps that ask for Damage or EnergyBlast name those
        // objects.
        TextMesh bubble = GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>();
        Engine.PointerTo(Screen.width / 2, Screen.height / 2);
        Game.TapUntil(() => bubble.text.StartsWith("Let's upgrade"));
        Game.TapUntil(() => bubble.text.StartsWith("Select"));
        // Escape during the tutorial must not leave the screen, so First.Back stays false.
        Host.Key("Escape");
        Assert.False(First.Back);
        Game.TapUntil(() => bubble.text.StartsWith("Description"), "Damage");
        Engine.PointerTo(Screen.width / 2, Screen.height / 2);
        Game.TapUntil(() => bubble.text.StartsWith("Price"));
        Game.TapUntil(() => bubble.text.StartsWith("Click the upgrade"));
        Host.Tap("Upgrade");
        Assert.Equal(22, PlayerScript.playerDamage);
        Game.Until(() => bubble.text.StartsWith("Now select"));
        Game.TapUntil(() => bubble.text.StartsWith("Notice"), "EnergyBlast");
        Engine.PointerTo(Screen.width / 2, Screen.height / 2);
        Game.TapUntil(() => bubble.text.StartsWith("Click the upgrade \nbutton, again"));
        Host.Tap("Upgrade");
        // The second tutorial buy is EnergyBlast, which sets iceDmg to 65. Finishing writes
        // Tutorial2 as 1. Both buys together leave 100 money and 0 energy from the starting 600
        // and 40.
        Assert.Equal(65, PlayerScript.iceDmg);
        Game.Until(() => PlayerPrefs.HasKey("Tutorial2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial2"));
        Assert.Equal(100, PlayerScript.money);
        Assert.Equal(0, PlayerScript.energyPoints);
        Game.NoErrors();
    }

    [Fact]
    public void BackAndEscapeSaveTheSlotAndLoad2GoesToFirstScene()
    {
        Game.Start("WinScene", () => AfterTutorial(3));
        Host.Tap("Back");
        Assert.True(First.Back);
        // Back sets First.Back and plays MovLeft1 in reverse at speed -1. The slot for the won
        // level 3 already holds level 4 by the time FirstScene loads.
        Assert.Equal(-1, Camera.main.animation["MovLeft1"].speed);
        Host.Event("Load2");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Assert.Equal(4, PlayerPrefs.GetInt("1Level"));

        Game.Start("WinScene", () => AfterTutorial(3));
        Host.Key("Escape");
        Assert.True(First.Back);
        Host.Event("Load2");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        // After Escape, the summary holds the advanced level 4 with the unchanged 600 money and 40
        // energy.
        Assert.Equal("Level: 4\n\n600\n\n40", PlayerPrefs.GetString("Save1"));
        Game.NoErrors();
    }

    [Fact]
    public void EachTurretUnlocksAtItsLevelAndOnlyOnAWin()
    {
        // Each row pairs a winning level with the inventory index it unlocks. Every other index
        // from 1 to 6 must stay locked after that win.
        int[,] unlocks = { { 5, 4 }, { 10, 1 }, { 15, 5 }, { 20, 2 }, { 25, 6 }, { 30, 3 } };
        for (int i = 0; i < unlocks.GetLength(0); i++)
        {
            Game.Start("WinScene", () => AfterTutorial(unlocks[i, 0]));
            for (int item = 1; item < 7; item++) Assert.Equal(item == unlocks[i, 1], PlayerScript.Invertory[item].Unlocked);
        }

        // With Gameover set, level 5 unlocks nothing and the level stays 5. Gameover is cleared,
        // the tutorial bubble is empty, and the achievement progress still shows 250/400.
        Game.Start("WinScene", () => { WonLevel(5); PlayerScript.Gameover = true; BeginScript.achievements[0] = 250; });
        Assert.False(PlayerScript.Invertory[4].Unlocked);
        Assert.Equal(5, LevelManager.Level);
        Assert.False(PlayerScript.Gameover);
        Assert.Equal("", Text("Tutorail").text);
        Assert.False(GameObject.Find("progress0").renderer.enabled);
        Assert.Equal("250/400", Text("progress1").text);
        Game.NoErrors();
    }

    [Fact]
    public void NothingEquippedShowsNoItemBonus()
    {
        // A slot saved with no item equipped (-1), Intense Shooter and Swift Shooter at 2.
        Game.Start("WinScene", () => { AfterTutorial(3); PlayerScript.equipped = -1; PlayerScript.money = 5000; PlayerScript.playerDamage = 26; PlayerScript.fireRate = 2.4f; });
        Assert.Equal(4, LevelManager.Level);
        // Stun must take on this material after one Damage level brings damage to 30. Critical
        // must take it after one Speed level brings fireRate from 2.4 to 2.6.
        Material unlocked = Camera.main.GetComponent<Win>().enabledMenu;
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        Assert.Equal("30 ", Text("Line1Text").text);
        Assert.Same(unlocked, GameObject.Find("Stun").renderer.sharedMaterial);
        Host.Tap("Speed");
        Host.Tap("Upgrade");
        Assert.Same(unlocked, GameObject.Find("Critical").renderer.sharedMaterial);
        StartSceneTests.EquipWithNothingEquipped();
    }

    [Fact]
    public void AnInventoryItemUnderTheFingerWhileTheInAppPanelIsOnTopIsHighlighted()
    {
        Game.Start("WinScene", () => AfterTutorial(3));
        StartSceneTests.ItemUnderTheInAppPanelIsHighlighted();
    }

    [Fact]
    public void SpeedPastTwelveStepsShowsAndCostsItsWholeLevel()
    {
        // Thirteen Speed upgrades, each adding 0.2 to the fire rate as the shop does.
        Game.Start("WinScene", () => { AfterTutorial(3); StartSceneTests.ThirteenSpeedSteps(); });
        StartSceneTests.SpeedShowsAndCostsItsWholeLevel();
    }

    [Fact]
    public void TheInAppPanelOpensAgainBackFromItOrFromTheInventory()
    {
        Game.Start("WinScene", () => AfterTutorial(3));
        StartSceneTests.InAppPanelOpensAgain();
    }

    [Fact]
    public void GatedSkillsWaitAndShortMoneyOpensTheInAppPanel()
    {
        Game.Start("WinScene", () => AfterTutorial(3));
        // Stun is still gated here, so Upgrade leaves stunChance at 0 and money at 600, and
        // Line11Text reads "Needed:". Picking Damage turns it to "Current:" in Color(0, 1,
        // 223/255).
        Host.Tap("Stun");
        Host.Tap("Upgrade");
        Assert.Equal(0, PlayerScript.stunChance);
        Assert.Equal(600, PlayerScript.money);
        Assert.Equal("Needed:", Text("Line11Text").text);
        Host.Tap("Damage");
        Assert.Equal("Current:", Text("Line11Text").text);
        Assert.Equal(new Color(0, 1, 223f / 255f), Text("Line11Text").color);

        // The first Damage buy costs 500 and leaves 100. The second, short of money, opens the
        // in-app panel instead.
        Host.Tap("Upgrade");
        Host.Tap("Upgrade");
        Assert.Equal(100, PlayerScript.money);
        Assert.True(Game.Called("OpenInapp()"));
        // The first aItem4 tap comes before paysForTest is set and credits nothing. Once billing
        // pays, the same item adds 5000, making 5100.
        Host.Tap("aItem4");
        Assert.Equal(100, PlayerScript.money);
        InAppBilling.paysForTest = true;
        Host.Tap("aItem4");
        Assert.Equal(5100, PlayerScript.money);
        Assert.True(Game.Called("BuyInApp(Coins5000)"));
        Host.Tap("InAppBack");
        // Back from the panel, the second Damage level can now be bought, taking damage from 22 to
        // 26.
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        Assert.Equal(26, PlayerScript.playerDamage);
        Game.NoErrors();
    }
}
