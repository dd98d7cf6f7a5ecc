using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    static IEnumerable<EnemyScript> Enemies(string kind)
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Where(e => e.name.StartsWith(kind)).Select(e => e.GetComponent<EnemyScript>());
    }

    // Holds a finger on the target, following it, while the condition holds.
    static void FireAt(EnemyScript target, Func<bool> whileTrue)
    {
        Engine.PressPointer();
        for (int i = 0; i < 600 && whileTrue(); i++)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
            Engine.PointerTo(p.x, p.y);
            Host.Frame();
        }
        Engine.ReleasePointer();
        Host.Frame();
    }

    // Runs frames until the condition holds (at most a minute of game time).
    static void Frames(Func<bool> until)
    {
        for (float t = 0; !until(); t += Host.FrameTime)
        {
            Assert.True(t < 60, "timed out waiting");
            Host.Frame();
        }
    }

    // The nearest distance the enemy comes to the point in the given seconds.
    static float Nearest(EnemyScript enemy, Vector3 point, float seconds)
    {
        float nearest = float.MaxValue;
        for (float t = 0; t < seconds && enemy != null; t += Host.FrameTime)
        {
            Host.Frame();
            if (enemy != null) nearest = Mathf.Min(nearest, Vector3.Distance(enemy.transform.position, point));
        }
        return nearest;
    }

    static PlayerScript Player() { return GameObject.Find("pivot").GetComponent<PlayerScript>(); }

    static string Popup() { return GameObject.Find("Money(Clone)").GetComponent<TextMesh>().text; }

    [Fact]
    public void WaveSwarmerFollowsItsPathAndDiesToTheShots()
    {
        LevelManager manager = Game.Level(1);
        Frames(() => Enemies("Swarmer").Any());
        EnemyScript swarmer = Enemies("Swarmer").First();

        // It starts at its path's first point and sweeps round the planet through the end of the
        // path's first segment.
        Transform path = swarmer.DefPath.transform;
        Assert.Contains(swarmer.DefPath, manager.paths);
        Assert.Equal(path.GetChild(0).GetChild(0).position, swarmer.transform.position);
        Frames(() => swarmer.transform.position == path.GetChild(0).GetChild(3).position);

        int enemies = 0;
        FireAt(swarmer, () => swarmer.lifePoints > 0 && (enemies = manager.numberOfEnemys) > 0);
        Assert.Matches(@"^\+1[0-2]$", Popup());
        Assert.Equal(int.Parse(Popup()), PlayerScript.gainedPoints);
        Assert.Equal(1, PlayerScript.enemysKilled);
        Assert.Equal(enemies - 1, manager.numberOfEnemys);
        Host.Wait(2.1f);
        Assert.True(swarmer == null);
        Game.NoErrors();
    }

    // The end of the first segment of the enemy's path.
    static Vector3 FirstTurn(EnemyScript enemy) { return enemy.DefPath.transform.GetChild(0).GetChild(3).position; }

    [Fact]
    public void DirigibleTeleportsSendsItsHelpersAlongTheirPathsAndDies()
    {
        LevelManager manager = Game.Level(5, () => PlayerScript.playerDamage = 200);
        manager.SendMessage("DirigibleSpawn"); // as the level's last wave invokes it
        Host.Frame();
        DirigibleScript boss = (DirigibleScript)Enemies("Dirigible").Single();
        GameObject[] paths = { boss.path1, boss.path2, boss.path3, boss.path4, boss.path5, boss.path6, boss.path7, boss.path8 };
        GameObject[] pathsC = { boss.pathC1, boss.pathC2, boss.pathC3, boss.pathC4 };

        // It teleports out of the central band.
        Frames(() => boss.transform.position != Vector3.up * 7);
        Assert.True(Mathf.Abs(boss.transform.position.x) > 1 && Mathf.Abs(boss.transform.position.y) > 2);

        // Its helpers leave from it: a swarmer on one of its paths (SetPath2), a charger, and a
        // copter on one of its copter paths (SetPath).
        Frames(() => Enemies("Swarmer").Any(e => paths.Contains(e.DefPath)));
        EnemyScript swarmer = Enemies("Swarmer").Single(e => paths.Contains(e.DefPath));
        Assert.Equal(boss.transform.position, swarmer.transform.position);
        Frames(() => Enemies("NewEnemyPrefab").Any(e => e.transform.position == boss.transform.position));
        Frames(() => Enemies("Copter").Any());
        EnemyScript copter = Enemies("Copter").Single();
        Assert.Contains(copter.DefPath, pathsC);
        Assert.Equal(boss.transform.position, copter.transform.position);

        // Both sweep along their paths round the planet.
        bool swarmerTurned = false, copterTurned = false;
        Frames(() =>
        {
            swarmerTurned |= swarmer.transform.position == FirstTurn(swarmer);
            copterTurned |= copter.transform.position == FirstTurn(copter);
            return swarmerTurned && copterTurned;
        });

        int enemies = 0, points = 0;
        FireAt(boss, () => boss.lifePoints > 0 && (enemies = manager.numberOfEnemys) > 0 && (points = PlayerScript.gainedPoints) >= 0);
        Assert.Equal(enemies - 1, manager.numberOfEnemys);
        Assert.Equal(points + 40, PlayerScript.gainedPoints);
        Assert.True(Camera.main.animation.IsPlaying("GameOver 1"));
        Game.NoErrors();
    }

    [Fact]
    public void ChargersFlyAtThePlanetOrAlongAPathAndTheHardOneTakesTwoHits()
    {
        LevelManager manager = Game.Level(2);
        PlayerScript player = Player();
        Frames(() => Enemies("NewEnemyPrefab").Any());
        EnemyScript charger = Enemies("NewEnemyPrefab").First();
        Vector3 start = charger.transform.position;

        // It flies straight at the planet; arriving, it hits the player for its damage (9 at this
        // level) and goes.
        float life = 0;
        int enemies = 0;
        Frames(() =>
        {
            if (charger.transform.position.z < 0) return true;
            Assert.True(Vector3.Cross(start.normalized, charger.transform.position.normalized).magnitude < 1e-4f);
            life = player.GetLife();
            enemies = manager.numberOfEnemys;
            return false;
        });
        Assert.Equal(life - 9, player.GetLife());
        Assert.Equal(enemies - 1, manager.numberOfEnemys);
        Host.Wait(2.1f);
        Assert.True(charger == null);

        // One shot kills the next.
        Frames(() => Enemies("NewEnemyPrefab").Any(e => e.Colission && e.destruction));
        EnemyScript next = Enemies("NewEnemyPrefab").First(e => e.Colission && e.destruction);
        int points = 0;
        FireAt(next, () => next.lifePoints > 0 && (points = PlayerScript.gainedPoints) >= 0);
        Assert.InRange(PlayerScript.gainedPoints - points, 10, 12);

        // The hard one: the first shot takes half its life, the second kills it. Each frame of the
        // hit's flash destroys the tinted copy of the frame before, and it ends on the shared
        // material.
        manager = Game.Level(25, () => PlayerScript.MaxHP = 1000);
        Frames(() => Enemies("NewEnemyPrefabHard").Any(e => e.Colission && e.destruction));
        EnemyScript hard = Enemies("NewEnemyPrefabHard").First(e => e.Colission && e.destruction);
        Renderer body = hard.transform.Find("chargerBot").renderer;
        Material shared = body.sharedMaterial;
        FireAt(hard, () => hard.lifePoints == hard.startLife);
        Assert.Equal(hard.startLife / 2, hard.lifePoints);
        Material tinted = body.sharedMaterial;
        Assert.True(tinted != shared);
        Host.Wait(0.3f);
        Assert.True(tinted == null);
        Assert.Same(shared, body.sharedMaterial);
        FireAt(hard, () => hard.lifePoints > 0);
        Assert.Equal("Untagged", hard.tag);

        // Sent along a path (as the Mothership sends its chargers), it flies to the path's start
        // and round the planet along it.
        ChargerScriptHard onPath = ((GameObject)UnityEngine.Object.Instantiate(manager.DirektorHard)).GetComponent<ChargerScriptHard>();
        onPath.SettPath(manager.path1, Quaternion.identity);
        Assert.True(Nearest(onPath, manager.path1.transform.GetChild(0).GetChild(3).position, 20) < 0.1f);
        Game.NoErrors();
    }

    // Whether the enemy holds still from 1.5 s to 2.7 s from now, after slowing down to a stun
    // or a freeze.
    static bool HoldsStill(EnemyScript enemy)
    {
        Host.Wait(1.5f);
        Vector3 held = enemy.transform.position;
        Host.Wait(1.2f);
        return enemy.transform.position == held;
    }

    // A second stun during the first one's slowdown: the speed comes back to the speed before
    // the first.
    [Fact]
    public void OverlappingStunsRestoreTheSpeed()
    {
        Game.Level(1, () => { PlayerScript.stunChance = 100; PlayerScript.playerDamage = 1; });
        Frames(() => Enemies("Swarmer").Any(e => e.Colission));
        EnemyScript swarmer = Enemies("Swarmer").First(e => e.Colission);
        float speed = swarmer.Speed;
        FireAt(swarmer, () => swarmer.lifePoints > swarmer.startLife - 2);
        Host.Wait(4);
        Assert.Equal(speed, swarmer.Speed);
        Game.NoErrors();
    }

    // A Mothership image that reaches the planet lowers its ship's image count once, though it
    // stays there until it goes 2 s later.
    [Fact]
    public void MothershipImageAtThePlanetCountsOnce()
    {
        LevelManager manager = Game.Level(25);
        manager.SendMessage("MothershipSpawn");
        Host.Frame();
        MothershipScriptHard ship = GameObject.Find("mothershipHard(Clone)").GetComponent<MothershipScriptHard>();
        // Four images, as its decoy sequence makes them, the first brought to the planet.
        ship.imageNumber = 4;
        MothershipScriptHard image = ((GameObject)UnityEngine.Object.Instantiate(ship.gameObject)).GetComponent<MothershipScriptHard>();
        image.setLots(0, true, ship);
        Host.Frame();
        image.transform.position = Vector3.zero;
        Host.Wait(2.1f);
        Assert.True(image == null);
        Assert.Equal(3, ship.imageNumber);
        Game.NoErrors();
    }

    [Fact]
    public void PlayersWeaponsDamageStunFreezeAndKill()
    {
        LevelManager manager = Game.Level(1, () =>
        {
            PlayerScript.iceDmg = 70; // the Energy Blast is unlocked
            PlayerScript.iceDur = 3;
            PlayerScript.chargedBlast = 0.1f;
            PlayerScript.MaxMana = 200; // enough for Mayhem and a blast
        });
        Frames(() => Enemies("Swarmer").Any(e => e.Colission));
        EnemyScript a = Enemies("Swarmer").First(e => e.Colission);

        // Mayhem: every enemy takes the ice damage times the charge, and freezes.
        EnemyScript[] all = Enemies("Swarmer").ToArray();
        Host.Key("W");
        Game.Until(() => a.lifePoints < a.startLife);
        Assert.All(all, e => Assert.Equal(e.startLife - 7, e.lifePoints));
        Assert.True(HoldsStill(a));

        // A critical shot takes twice the player's damage and shows its text.
        PlayerScript.criticalChance = 100;
        FireAt(a, () => a.destruction);
        Assert.Equal(a.startLife - 7 - 2 * 18, a.lifePoints);
        Assert.NotNull(GameObject.Find("criticaltext(Clone)"));
        Assert.Equal(1, BeginScript.achievements[7]);
        Assert.Equal(1, PlayerScript.enemysKilled);

        // The freeze ends.
        EnemyScript b = Enemies("Swarmer").First(e => e.destruction);
        Host.Wait(1);
        Assert.False(HoldsStill(b));
        Frames(() => b.Colission);

        // A stunning shot takes the plain damage, shows its text and counts; the enemy stands.
        PlayerScript.criticalChance = 0;
        PlayerScript.stunChance = 100;
        FireAt(b, () => b.lifePoints == b.startLife - 7);
        Assert.Equal(b.startLife - 7 - 18, b.lifePoints);
        Assert.NotNull(GameObject.Find("stuntxt(Clone)"));
        Assert.Equal(1, BeginScript.achievements[2]);
        Assert.True(HoldsStill(b));

        // The Energy Blast takes the ice damage from what lies where the turret aims, and kills.
        Host.Tap("FireImg");
        Frames(() => b.lifePoints <= 0);
        Assert.Equal(b.startLife - 7 - 18 - 70, b.lifePoints);
        Assert.Equal(1, BeginScript.achievements[0]);
        Assert.Equal(2, PlayerScript.enemysKilled);
        Game.NoErrors();
    }

    // A boss stops teleporting and spawning when it stands near the centre as it fires its
    // chargers: held there, each Dirigible must still come back to spawn its helpers again.
    [Fact]
    public void DirigibleNearTheCentreKeepsTeleportingAndSpawning()
    {
        foreach (string spawn in new[] { "DirigibleSpawn", "DirigibleSpawnH" })
        {
            LevelManager manager = Game.Level(5);
            PlayerScript.Gameover = true; // the enemies hold still; the boss's coroutines go on
            manager.SendMessage(spawn);
            Host.Frame();
            Transform boss = GameObject.FindGameObjectsWithTag("Enemy").First(e => e.name.StartsWith("Dirigible")).transform;
            HashSet<EnemyScript> helpers = new HashSet<EnemyScript>();
            for (float t = 0; t < 30; t += Host.FrameTime)
            {
                boss.position = new Vector3(1.5f, 2.1f, 0);
                Host.Frame();
                helpers.UnionWith(Enemies("Swarmer").Where(s => s.DefPath.name.StartsWith("dirigiblePath")));
            }
            Assert.True(helpers.Count >= 6, spawn + ": " + helpers.Count);
            Game.NoErrors();
        }
    }
}
