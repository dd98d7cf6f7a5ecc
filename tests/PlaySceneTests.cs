using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaySceneTests
{
    static PlayerScript Player() { return GameObject.Find("pivot").GetComponent<PlayerScript>(); }

    [Fact]
    public void LevelOneIsWonByShootingTheEnemies()
    {
        Game.Level(1);
        // The finger follows the enemy nearest the planet; the turret turns to it and fires.
        string popup = null;
        BossTests.Fight(() => BossTests.Nearest(null), () =>
        {
            GameObject money = GameObject.Find("Money(Clone)");
            if (money != null) popup = money.GetComponent<TextMesh>().text;
            return Application.loadedLevelName != "PlayScene";
        }, 3000);
        Assert.Equal("FirstWinScene", Application.loadedLevelName);
        Assert.Matches(@"^\+1[0-8]$", popup);
        Assert.True(LevelManager.maxEnemys >= 9);
        Assert.Equal(LevelManager.maxEnemys, PlayerScript.enemysKilled);
        Assert.InRange(PlayerScript.gainedPoints, 10 * LevelManager.maxEnemys, 18 * LevelManager.maxEnemys);
        Assert.True(PlayerScript.maxmultiplier > 1);
        Assert.Equal(100 + 20 * 1, PlayerScript.gainedenergyPoints);
        Assert.Equal(100, LevelManager.remHealth);
        Assert.Equal(string.Join("|", BeginScript.achievements), PlayerPrefs.GetString("achievements"));
        Game.NoErrors();
    }

    // Survival runs past the level's three waves, its kills score nothing, and after game over
    // a tap goes back to the menu.
    [Fact]
    public void SurvivalRunsPastTheLevelsWavesScoresNothingAndEndsInTheMenu()
    {
        LevelManager manager = Game.Level(1, () => BeginScript.Survival = 1);
        BossTests.Fight(() => BossTests.Nearest(null), () => manager.wave >= 4, 3000);
        Assert.Equal(4, manager.wave);
        Assert.Equal("PlayScene", Application.loadedLevelName);
        Assert.True(PlayerScript.enemysKilled >= 9);
        Assert.Equal(0, PlayerScript.gainedPoints);

        PlayerScript player = Player();
        for (int i = 0; i < 6000 && player.GetLife() > 0; i++) Host.Frame();
        Game.Until(() => Time.timeScale == 0);
        // A finger held down on the frozen screen: the first press that the game-over screen
        // waits for takes the player back.
        Game.Until(() => { Engine.PressPointer(); return Application.loadedLevelName == "BeginScene"; });
        Assert.True(BeginScript.Back);
        Assert.Equal(1, Time.timeScale);
        Game.NoErrors();
    }

    [Fact]
    public void NeverFiringEndsInGameOverAndATapLeaves()
    {
        Game.Level(2);
        PlayerScript player = Player();
        for (int i = 0; i < 3000 && player.GetLife() > 0; i++) Host.Frame();
        Assert.Equal(0, player.GetLife());

        // The game-over clips play on unscaled time while the game is frozen.
        Animation panel = GameObject.Find("GameOver").animation;
        Game.Until(() => Time.timeScale == 0 && panel.IsPlaying("GAmeoverr"));
        Game.Until(() => !panel.IsPlaying("GAmeoverr"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(PlayerScript.Gameover);
        Assert.Equal(0, GameObject.Find("MusicBasic").audio.volume);
        Host.Wait(0.3f);
        Engine.PressPointer();
        Host.Frame();
        Assert.Equal("FirstWinScene", Application.loadedLevelName);
        Assert.Equal(1, LevelManager.repeat);
        Assert.Equal(string.Join("|", BeginScript.achievements), PlayerPrefs.GetString("achievements"));
        Game.NoErrors();
    }

    // Wave 1 of each level spawns, of each kind (normal and hard together), as many as the level
    // computes: swarmers 3-4 + L/6, chargers from level 2 5-7 + L/8, copters from level 6
    // 1-2 + L/8, bombers from level 11 1-2 + L/15.
    [Fact]
    public void WavesSpawnWhatTheLevelComputes()
    {
        foreach (int level in new[] { 1, 6, 11, 25 })
        {
            LevelManager manager = Game.Level(level);
            PlayerScript.Gameover = true; // the enemies hold still, to be counted
            Host.Wait(30);
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            Func<string, int> count = kind => enemies.Count(e => e.name.StartsWith(kind));
            Assert.Equal(1, manager.wave);
            Assert.InRange(count("Swarmer"), 3 + level / 6, 4 + level / 6);
            Assert.InRange(count("NewEnemyPrefab"), level > 1 ? 5 + level / 8 : 0, level > 1 ? 7 + level / 8 : 0);
            Assert.InRange(count("Copter"), level > 5 ? 1 + level / 8 : 0, level > 5 ? 2 + level / 8 : 0);
            Assert.InRange(count("ProBomber"), level > 10 ? 1 + level / 15 : 0, level > 10 ? 2 + level / 15 : 0);
            Assert.Equal(enemies.Length, LevelManager.maxEnemys);
            Game.NoErrors();
        }
    }

    [Fact]
    public void MayhemRaisesAndLowersItsCannons()
    {
        Game.Level(2);
        Host.Wait(9);
        PlayerScript player = Player();
        Transform guns = GameObject.Find("SuperWeaponGunsHolder").transform;
        Func<bool> raised = () => Enumerable.Range(0, 4).All(i => guns.GetChild(i).animation.IsPlaying("CannonAnim"));
        Func<bool> still = () => Enumerable.Range(0, 4).All(i => !guns.GetChild(i).animation.IsPlaying("CannonAnim"));
        EnemyScript[] enemies = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyScript>()).ToArray();
        Assert.NotEmpty(enemies);
        Host.Key("W");
        Game.Until(raised);
        Game.Until(still);
        Game.Until(raised);
        Game.Until(still);
        Assert.All(enemies, e => Assert.True(e == null || e.lifePoints < e.startLife));
        Host.Wait(1);
        float mana = player.GetMana();
        Assert.True(mana < PlayerScript.MaxMana - 100);
        Host.Wait(1);
        Assert.True(player.GetMana() > mana);
        Game.NoErrors();
    }
}
