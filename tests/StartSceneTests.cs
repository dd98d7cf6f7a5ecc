/*
 * Exercises the shop in StartScene, reached from slot 1. It covers buying skills with money or
 * energy, gated skills, the in-app panel when money runs short, equipping inventory items, the
 * achievements panel, and saving the slot on Play, Back or Escape. Several internal checks act on
 * whichever shop is loaded, so WinSceneTests runs them on the win screen too. Speed costs seen
 * here rise by 200 per level from 500: 500, 700 and 900 for the first three levels, and 3100 at
 * level 13.
 */
using System;
using UnityEngine;
using Xunit;

public class StartSceneTests
{
    // A player reaches the shop from slot 1 of a new game, with both tutorial keys set.
    internal static void Shop(Action slot = null)
    {
        Game.Start("StartScene", () =>
        {
            PlayerPrefs.SetInt("Tutorial", 1);
            PlayerPrefs.SetInt("Tutorial2", 1);
            PlayerScript.Reset();
            PlayerScript.loadedSave = 1;
            if (slot != null) slot();
        });
    }

    /// <summary>
    /// Text reads a named TextMesh. Tile reads the level label inside one skill's tile under
    /// upgradeMenu.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    static string Tile(string skill) { return GameObject.Find("upgradeMenu").transform.FindChild(skill).GetComponentInChildren<TextMesh>().text; }

    [Fact]
    public void BuyingSkillsWithMoneyAndEnergy()
    {
        // Other tests show damage going 18, 22, 26, so playerDamage 26 puts Damage at level 2.
        // With achievements[0] at 250, progress1 reads 250/400, while progress0 reads 200/200 and
        // is hidden.
        Shop(() => { PlayerScript.money = 2000; PlayerScript.energyPoints = 1000; PlayerScript.playerDamage = 26; BeginScript.achievements[0] = 250; });
        Assert.Equal("200/200", Text("progress0"));
        Assert.Equal("250/400", Text("progress1"));
        Assert.False(GameObject.Find("progress0").renderer.enabled);
        Assert.Equal("2", Tile("Damage"));

        // Speed at level 0 costs 500. Buying it raises fireRate by 0.2 to 2.2, and the next
        // level's cost then shows 700.
        Host.Tap("Speed");
        Assert.Equal("500", Text("CostText"));
        Host.Tap("Upgrade");
        Assert.Equal(2.2f, PlayerScript.fireRate, 4);
        Assert.Equal(1500, PlayerScript.money);
        Assert.Equal("1", Tile("Speed"));
        Assert.Equal("700", Text("CostText"));
        Assert.True(Game.Called("UpgradeSkill(SwiftShooter)"));

        // Barrier is paid from energy. 1000 - 500 leaves 500 while money stays at 1500, and MaxHP
        // goes from its default 100 to 110.
        Host.Tap("Barrier");
        Assert.Equal("500", Text("CostText"));
        Host.Tap("Upgrade");
        Assert.Equal(110f, PlayerScript.MaxHP);
        Assert.Equal(500, PlayerScript.energyPoints);
        Assert.Equal(1500, PlayerScript.money);
        Assert.True(Game.Called("UpgradeSkill(Barrier)"));
        // The money and energy labels are read only after one more frame, where they show the new
        // totals.
        Host.Frame();
        Assert.Equal("1500", Text("MoneyText"));
        Assert.Equal("500", Text("EnergyText"));
        Game.NoErrors();
    }

    [Fact]
    public void ShortOfMoneyOpensTheInAppPanelAndGatedSkillsWaitForTheirRequirements()
    {
        Shop(() => PlayerScript.money = 100);
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        // With only 100 money, Damage stays at its base 18 and no money is spent. The shortfall
        // instead opens the in-app panel and enables the InAppBack collider.
        Assert.Equal(18, PlayerScript.playerDamage);
        Assert.Equal(100, PlayerScript.money);
        Assert.True(Game.Called("OpenInapp()"));
        Assert.True(GameObject.Find("InAppBack").collider.enabled);

        Shop(() => PlayerScript.money = 5000);
        // Critical is gated on Swift Shooter 3, which Line1Text names. Until that is met, Upgrade
        // charges nothing, changes nothing and does not open the in-app panel.
        Host.Tap("Critical");
        Assert.Equal("Swift Shooter 3", Text("Line1Text"));
        Host.Tap("Upgrade");
        Assert.Equal(0f, PlayerScript.criticalChance);
        Assert.Equal(5000, PlayerScript.money);
        Assert.False(Game.Called("OpenInapp()"));

        Host.Tap("Speed");
        for (int i = 0; i < 3; i++) Host.Tap("Upgrade");
        // Three Speed levels cost 500 + 700 + 900 = 2100, leaving 2900. Critical's first level
        // then costs 500, leaving 2400, and sets criticalChance to 1.
        Assert.Equal(5000 - 500 - 700 - 900, PlayerScript.money);
        Host.Tap("Critical");
        Host.Tap("Upgrade");
        Assert.Equal(1f, PlayerScript.criticalChance);
        Assert.Equal(5000 - 2100 - 500, PlayerScript.money);
        Assert.True(Game.Called("UpgradeSkill(Surgeon)"));
        Game.NoErrors();
    }

    [Fact]
    public void EquippingAnUnlockedItem()
    {
        Shop(() => PlayerScript.Invertory[1].Unlocked = true);
        Host.Tap("Invertory");
        Host.Tap("Item3");
        // Item3 shows as Locked, so Equip leaves item 0 equipped.
        Assert.Equal("Locked", Text("UnlockedText"));
        Host.Tap("Equip");
        Assert.Equal(0, PlayerScript.equipped);

        Host.Tap("Item2");
        Assert.Equal("Stinger", Text("CategoryText"));
        Host.Tap("Equip");
        Assert.Equal(1, PlayerScript.equipped);
        Assert.True(GameObject.Find("Item2Equip").animation.isPlaying);
        Transform speed = GameObject.Find("upgradeMenu").transform.FindChild("Speed");
        // With Item2 (index 1) equipped, the Speed tile's second label shows that item's +2.
        Assert.Equal("+2", speed.FindChild("SpeedText2").GetComponent<TextMesh>().text);
        Game.NoErrors();
    }

    [Fact]
    public void NothingEquippedShowsNoItemBonus()
    {
        // A slot saved with no item equipped (-1), and levels in the skills that show an item's bonus.
        Shop(() => { PlayerScript.equipped = -1; PlayerScript.money = 5000; PlayerScript.criticalChance = 1; PlayerScript.stunChance = 1; PlayerScript.playerDamage = 26; PlayerScript.fireRate = 2.2f; });
        // A stunChance of 1 shows as Stun level 1.
        Assert.Equal("1", Tile("Stun"));
        Host.Tap("Damage");
        Host.Tap("Upgrade");
        // Damage goes from 26 to 30. Line1Text shows only "30 " with nothing after the space,
        // since equipped is -1 and no item bonus is appended.
        Assert.Equal("30 ", Text("Line1Text"));
        EquipWithNothingEquipped();
    }

    // Shared with the win screen's shop: Equip on Item3 leaves nothing equipped.
    internal static void EquipWithNothingEquipped()
    {
        Host.Tap("Invertory");
        Host.Tap("Item3");
        Host.Tap("Equip");
        // Item3 is locked in a new slot, so equipped stays at -1.
        Assert.Equal(-1, PlayerScript.equipped);
        Game.NoErrors();
    }

    [Fact]
    public void AnInventoryItemUnderTheFingerWhileTheInAppPanelIsOnTopIsHighlighted()
    {
        Shop();
        ItemUnderTheInAppPanelIsHighlighted();
    }

    // Shared with the win screen's shop.
    internal static void ItemUnderTheInAppPanelIsHighlighted()
    {
        Host.Tap("InApp");
        // The finger goes down on Item3 while the in-app panel covers it, and the item's material
        // alpha must drop to 0.6. The pointer is released on the next frame so no press is left
        // held for later steps.
        Engine.PointAt("Item3");
        Engine.PressPointer();
        Host.Frame();
        Assert.Equal(0.6f, GameObject.Find("Item3").renderer.sharedMaterial.color.a);
        Engine.ReleasePointer();
        Host.Frame();
        Game.NoErrors();
    }

    [Fact]
    public void SpeedPastTwelveStepsShowsAndCostsItsWholeLevel()
    {
        // Thirteen Speed upgrades, each adding 0.2 to the fire rate as the shop does.
        Shop(ThirteenSpeedSteps);
        SpeedShowsAndCostsItsWholeLevel();
    }

    /// <summary>
    /// Summing 0.2 in float thirteen times keeps the same rounding that real purchases give, from
    /// which the shop must still derive level 13.
    /// </summary>
    internal static void ThirteenSpeedSteps() { PlayerScript.money = 5000; for (int i = 0; i < 13; i++) PlayerScript.fireRate += 0.2f; }

    // Shared with the win screen's shop.
    internal static void SpeedShowsAndCostsItsWholeLevel()
    {
        Assert.Equal("13", Tile("Speed"));
        Host.Tap("Speed");
        // Level 13 costs 500 + 13 × 200 = 3100, and afterwards the tile shows the whole level, 14.
        Assert.Equal("3100", Text("CostText"));
        Host.Tap("Upgrade");
        Assert.Equal("14", Tile("Speed"));
        Assert.Equal(5000 - 3100, PlayerScript.money);
        Game.NoErrors();
    }

    [Fact]
    public void TheInAppPanelOpensAgainBackFromItOrFromTheInventory()
    {
        Shop();
        InAppPanelOpensAgain();
    }

    // Shared with the win screen's shop.
    internal static void InAppPanelOpensAgain()
    {
        Host.Tap("InApp");
        Host.Tap("InAppBack");
        Host.Tap("InApp");
        Host.Tap("InAppBack");
        Host.Tap("Invertory");
        Host.Tap("Skills");
        Host.Tap("InApp");
        // InApp is tapped three times: first, after InAppBack, and after going from the inventory
        // back to Skills. Each tap must call OpenInapp again. AndroidJavaObject.calls is counted
        // here because Game.Called only tells whether a call happened.
        Assert.Equal(3, AndroidJavaObject.calls.FindAll(c => c == "OpenInapp()").Count);
        Game.NoErrors();
    }

    [Fact]
    public void AchievementsPanelOpensScrollsAndCloses()
    {
        Shop();
        StartScript shop = Camera.main.GetComponent<StartScript>();
        Transform panel = GameObject.Find("achivments vlada").transform;
        Host.Tap("AchIcon");
        Host.Wait(2);
        Assert.True(Game.Called("ShowAchievements()"));
        // After two seconds the panel sits at its open y and the holder material is fully opaque.
        // Close later returns it to its hidden y and fades the holder to alpha 0.
        Assert.Equal(-5.275394f, panel.position.y, 4);
        Assert.Equal(1f, shop.HolderMat.color.a);

        float y = shop.achivmentHolder.transform.position.y;
        // Dragging the pointer from screen y 300 to 380 over one frame must scroll the holder
        // upward in the world.
        Engine.PointerTo(640, 300);
        Engine.PressPointer();
        Host.Frame();
        Engine.PointerTo(640, 380);
        Host.Frame();
        Engine.ReleasePointer();
        Host.Frame();
        Assert.True(shop.achivmentHolder.transform.position.y > y);

        Host.Tap("Close");
        Host.Wait(1);
        Assert.Equal(-41.73747f, panel.position.y, 4);
        Assert.Equal(0f, shop.HolderMat.color.a);
        Game.NoErrors();
    }

    [Fact]
    public void PlayWritesTheSlotAndLoadsTheLevel()
    {
        Shop(() => { PlayerScript.money = 1234; PlayerScript.energyPoints = 56; PlayerScript.equipped = 0; });
        Host.Tap("Play");
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Equal(1234, PlayerPrefs.GetInt("1Money"));
        Assert.Equal(56, PlayerPrefs.GetInt("1EnergyPoints"));
        Assert.Equal(100f, PlayerPrefs.GetFloat("1MaxHP"));
        // The slot summary holds the level, the money and the energy, separated by blank lines.
        // 1Invertory holds the string from PlayerScript.saveInvertory.
        Assert.Equal("Level: 1\n\n1234\n\n56", PlayerPrefs.GetString("Save1"));
        Assert.Equal(PlayerScript.saveInvertory(), PlayerPrefs.GetString("1Invertory"));
        Assert.True(PlayerPrefs.HasKey("1Equipped"));
        Game.NoErrors();
    }

    [Fact]
    public void BackAndEscapeWriteTheSlotAndReturnToTheSlots()
    {
        Shop(() => PlayerScript.money = 77);
        // Escape writes 1Money at once and sets First.Back. The Load2 event then loads FirstScene.
        // The Back button below does the same.
        Host.Key("Escape");
        Assert.Equal(77, PlayerPrefs.GetInt("1Money"));
        Assert.True(First.Back);
        Host.Event("Load2");
        Assert.Equal("FirstScene", Application.loadedLevelName);

        Shop(() => PlayerScript.money = 88);
        Host.Tap("Back");
        Assert.Equal(88, PlayerPrefs.GetInt("1Money"));
        Host.Event("Load2");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Fact]
    public void BackgroundFillsTheScreen()
    {
        // The screen size is set in the callback, so the background's pixel inset must cover 960
        // by 540 exactly from the origin.
        Shop(() => { Screen.width = 960; Screen.height = 540; });
        Rect inset = GameObject.Find("bckg").GetComponent<GUITexture>().pixelInset;
        Assert.Equal(new Rect(0, 0, 960, 540), inset);
        Game.NoErrors();
    }
}
