using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SuperWeaponsTests
{
    // Level 2 of a loaded slot with the given powers, 300 mana and an ice that freezes, 9 s in,
    // when the first enemies are in view; the turret still aims straight up.
    static PlayerScript Level(float cloneDmg, float iceDmg, float chargedBlast)
    {
        Game.Level(2, () =>
        {
            PlayerScript.cloneDmg = cloneDmg;
            PlayerScript.iceDmg = iceDmg;
            PlayerScript.chargedBlast = chargedBlast;
            PlayerScript.iceDur = 2;
            PlayerScript.MaxMana = 300;
        });
        Host.Wait(9);
        return GameObject.Find("pivot").GetComponent<PlayerScript>();
    }

    static EnemyScript[] Enemies()
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyScript>()).ToArray();
    }

    // A full bar of 300 less the cost (the full bar's spend starts one above it).
    static void Spent(PlayerScript player, float cost)
    {
        Assert.InRange(player.GetMana2(), 300 - cost, 301 - cost);
    }

    [Fact]
    public void SalvoAddsASecondTurretForItsDuration()
    {
        PlayerScript player = Level(120, 60, 0.4f);
        Host.Tap("CloneImg");
        Host.Frame();
        GameObject clone = GameObject.Find("turet(Clone)");
        Assert.True(clone != null && clone.transform.parent == player.transform);
        Assert.True(PlayerScript.clone);
        Spent(player, 50);
        Host.Wait(PlayerScript.cloneDuration + 0.1f);
        Assert.True(GameObject.Find("turet(Clone)") == null);
        Assert.False(PlayerScript.clone);
        Game.NoErrors();
    }

    // The A key fires the Salvo when the Salvo is unlocked, whatever the Energy Blast's state.
    [Fact]
    public void TheAKeyFollowsTheSalvosLock()
    {
        PlayerScript player = Level(120, 60, 0.4f);
        Host.Key("A");
        Host.Frame();
        Assert.True(GameObject.Find("turet(Clone)") != null);
        Spent(player, 50);

        player = Level(99, 61, 0.4f);
        Host.Key("A");
        Host.Frame();
        Assert.True(GameObject.Find("turet(Clone)") == null);
        Assert.Equal(300, player.GetMana2(), 0);
        Game.NoErrors();
    }

    // During the Salvo's cooldown neither the A key nor the controller's X fires it again.
    [Fact]
    public void TheSalvoWaitsOutItsCooldown()
    {
        PlayerScript player = Level(120, 60, 0.4f);
        Host.Key("A");
        Host.Frame();
        Spent(player, 50);
        Host.Wait(1);
        float mana = player.GetMana2();
        Host.Key("A");
        Host.Frame();
        Assert.True(player.GetMana2() >= mana);
        Moga_Input.Connect(true);
        Moga_Input.Press("X");
        Host.Frame();
        Moga_Input.Release("X");
        Host.Frame();
        Host.Frame();
        Assert.True(player.GetMana2() >= mana);
        Game.NoErrors();
    }

    // On a screen twice as wide as high the power buttons sit at its bottom-right corner, and
    // the E key's aim turns the cannon to the pointer.
    [Fact]
    public void AWideScreenPlacesTheButtonsAndAimsAtThePointer()
    {
        Game.Level(2, () => { Screen.width = 1600; Screen.height = 800; });
        Transform weapons = GameObject.Find("SuperWeapon").transform;
        Assert.Equal(1600 - 10 - 800 / 7 / 2, Camera.main.WorldToScreenPoint(weapons.GetChild(0).position).x, 0);
        Vector3 upLeft = Camera.main.WorldToScreenPoint(new Vector3(-4, 4, 0));
        Engine.PointerTo(upLeft.x, upLeft.y);
        Engine.PressKey(KeyCode.E);
        Host.Frame();
        Assert.Equal(45, weapons.GetChild(1).GetChild(3).eulerAngles.z, 1);
        Game.NoErrors();
    }

    // The enemies in view within 45 degrees of the aim lose iceDmg and slow down to freeze; the
    // others are untouched.
    [Fact]
    public void EnergyBlastHitsTheEnemiesWithin45DegreesOfTheAim()
    {
        PlayerScript player = Level(99, 61, 0.4f);
        EnemyScript[] enemies = Enemies();
        // Aimed 10 degrees left of up, with a charger brought into view 20 degrees away across
        // the 0/360 line.
        player.transform.eulerAngles = new Vector3(0, 0, 10);
        EnemyScript across = enemies.First(e => e.name.StartsWith("NewEnemyPrefab"));
        across.transform.position = Quaternion.Euler(0, 0, -10) * Vector3.up * 4;
        Host.Frame();
        float[] life = enemies.Select(e => e.lifePoints).ToArray(), speed = enemies.Select(e => e.Speed).ToArray();
        Func<EnemyScript, bool> aimedAt = e => e.Colission && Mathf.Abs(Mathf.DeltaAngle(player.transform.eulerAngles.z,
            Mathf.Atan2(-e.transform.position.x, e.transform.position.y) * Mathf.Rad2Deg)) < 45;
        Assert.Contains(enemies, e => aimedAt(e));
        Assert.Contains(enemies, e => !aimedAt(e));
        bool[] hit = enemies.Select(aimedAt).ToArray();
        Host.Tap("FireImg");
        Spent(player, 60);
        Host.Wait(0.5f);
        for (int i = 0; i < enemies.Length; i++)
        {
            Assert.Equal(hit[i] ? life[i] - 61 : life[i], enemies[i].lifePoints);
            if (hit[i]) Assert.True(enemies[i].Speed < speed[i]);
        }
        Game.NoErrors();
    }

    [Fact]
    public void MayhemHitsEveryEnemy()
    {
        PlayerScript player = Level(99, 60, 0.5f);
        EnemyScript[] enemies = Enemies();
        float[] life = enemies.Select(e => e.lifePoints).ToArray();
        Host.Tap("MegaImg");
        Game.Until(() => player.GetMana2() < 300);
        Spent(player, 110);
        for (int i = 0; i < enemies.Length; i++)
            Assert.Equal(life[i] - 60 * 0.5f, enemies[i].lifePoints);
        Game.NoErrors();
    }

    // Locked powers (a new game's values) and unlocked ones without the mana they cost do nothing.
    [Fact]
    public void PowersAreRefusedWhenLockedOrWithoutMana()
    {
        Refused(Level(99, 60, 0.4f));
        PlayerScript player = Level(120, 61, 0.5f);
        // A Mayhem press slid off its button before the release is cancelled: it stays unarmed.
        Engine.PointAt("MegaImg");
        Engine.PressPointer();
        Host.Frame();
        Engine.PointerTo(640, 700);
        Host.Frame();
        Engine.ReleasePointer();
        Host.Frame();
        player.reduceMana(260);
        Refused(player);
    }

    static void Refused(PlayerScript player)
    {
        float mana = player.GetMana2();
        foreach (string button in new[] { "CloneImg", "FireImg", "MegaImg" }) Host.Tap(button);
        DateTime end = DateTime.Now.AddSeconds(2); // Mayhem spends its mana after 1.5 s of the clock
        Game.Until(() => DateTime.Now > end);
        Assert.True(player.GetMana2() >= mana);
        Assert.True(GameObject.Find("turet(Clone)") == null);
        Game.NoErrors();
    }
}
