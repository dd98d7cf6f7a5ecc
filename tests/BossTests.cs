using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The bombers and the bosses, spawned as the level spawns them, fought with a held finger.
public class BossTests
{
    static PlayerScript Player() { return GameObject.Find("pivot").GetComponent<PlayerScript>(); }

    // The enemy nearest the planet but the spared one.
    internal static GameObject Nearest(GameObject spared)
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Where(e => e != spared).OrderBy(e => e.transform.position.magnitude).FirstOrDefault();
    }

    // A finger held on the target's screen point, frame by frame, until done: the turret turns
    // to it and fires.
    internal static void Fight(Func<GameObject> target, Func<bool> done, int frames = 6000)
    {
        Engine.PressPointer();
        for (int i = 0; i < frames && !done(); i++)
        {
            GameObject t = target();
            if (t != null)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(t.transform.position);
                Engine.PointerTo(p.x, p.y);
            }
            Host.Frame();
        }
        Engine.ReleasePointer();
        Host.Frame();
        Assert.True(done());
    }

    [Fact]
    public void ProBomberDrillsThePlanetAndDiesToItsDriller()
    {
        LevelManager manager = Game.Level(11);
        PlayerScript player = Player();
        Host.Wait(5);
        ProBomber bomber = GameObject.Find("ProBomber(Clone)").GetComponent<ProBomber>();
        float start = bomber.transform.position.magnitude;
        Assert.InRange(start, 11, 20);

        // On its way in its armour faces the turret and takes a third of the damage. The hit's
        // flash tints its body and the body's part; each frame destroys the copies of the last.
        Transform body = bomber.transform.Find("bomberBot");
        Fight(() => bomber.gameObject, () => bomber.lifePoints < bomber.startLife);
        Assert.Equal(bomber.startLife - PlayerScript.getDmg() / 3, bomber.lifePoints);
        Material tinted = body.renderer.sharedMaterial, partTinted = body.GetChild(0).renderer.sharedMaterial;
        Host.Frame();
        Assert.True(tinted == null && partTinted == null);

        // The player shoots the others while it flies at the planet and stops at its surface.
        Vector3 drillAt = Vector3.zero;
        Fight(() => Nearest(bomber.gameObject), () => manager.numberOfEnemys == 1 && (drillAt = bomber.transform.position).magnitude <= 1.5f);
        float life = player.GetLife();
        Host.Wait(3);
        Assert.Equal(drillAt, bomber.transform.position);
        // It drills every second for 1 + 11 / 20, which Hit(int) takes as 2.
        Assert.Equal(life - 3 * 2, player.GetLife());

        // Drilling, it turns its Driller to the turret, which takes the full damage.
        float before = bomber.lifePoints;
        Fight(() => bomber.gameObject, () => bomber.lifePoints < before);
        Assert.Equal(before - PlayerScript.getDmg(), bomber.lifePoints);
        int killed = PlayerScript.enemysKilled, points = PlayerScript.gainedPoints;
        string popup = null;
        Fight(() => bomber.gameObject, () => (popup = GameObject.Find("Money(Clone)")?.GetComponent<TextMesh>().text) != null);
        Assert.True(bomber == null);
        Assert.Matches(@"^\+1[5-9]$", popup);
        Assert.Equal(killed + 1, PlayerScript.enemysKilled);
        Assert.Equal(points + int.Parse(popup), PlayerScript.gainedPoints);
        Assert.Equal(0, manager.numberOfEnemys);
        Game.NoErrors();
    }

    [Fact]
    public void DoplerSweepsBitesRunsAwayAndDies()
    {
        LevelManager manager = Game.Level(10, () => { PlayerScript.playerDamage = 60; PlayerScript.fireRate = 4; });
        PlayerScript player = Player();
        manager.SendMessage("DoplerSpawn");
        Host.Frame();
        DoplerScript dopler = GameObject.Find("DoplerPrefab(Clone)").GetComponent<DoplerScript>();
        Assert.Equal(700 + 10 * 50, dopler.startLife);

        // It sweeps across the screen out of reach, dropping chargers, then is hurled in to 5
        // units from the planet; the player shoots the rest meanwhile.
        float widest = 0;
        bool dropped = false;
        Fight(() => Nearest(dopler.gameObject), () =>
        {
            widest = Mathf.Max(widest, dopler.transform.position.magnitude);
            dropped |= GameObject.FindGameObjectsWithTag("Enemy").Any(e => e.name.StartsWith("NewEnemyPrefab") && (e.transform.position - dopler.transform.position).magnitude < 0.1f);
            return dopler.collider.enabled && dopler.transform.position == new Vector3(5 * Mathf.Sign(dopler.transform.position.x), 0, 0) && manager.numberOfEnemys == 1;
        });
        Assert.True(widest > 9);
        Assert.True(dropped);

        // After a pause it bites: its cannon's shots hit the planet.
        float life = player.GetLife();
        Host.Wait(5);
        Assert.True(player.GetLife() <= life - 3 * dopler.getWeaponDmg());
        Assert.Equal(1, manager.numberOfEnemys);

        // Shot for a quarter of its life, it runs away out of reach.
        Fight(() => dopler.gameObject, () => !dopler.collider.enabled);
        Assert.InRange(dopler.lifePoints, 1, dopler.startLife * 0.75f);
        Vector3 at = dopler.transform.position;
        Host.Wait(1);
        Assert.True(dopler.transform.position != at);

        // The player keeps at it whenever it can be hit, and shoots the rest, until it dies.
        int killed = PlayerScript.enemysKilled;
        string popup = null;
        Fight(() => dopler.collider.enabled ? dopler.gameObject : Nearest(dopler.gameObject), () =>
        {
            if (dopler.lifePoints <= 0 && popup == null) popup = GameObject.Find("Money(Clone)").GetComponent<TextMesh>().text;
            return manager.numberOfEnemys == 0;
        });
        Assert.Matches(@"^\+1[0-2]$", popup);
        Assert.True(PlayerScript.enemysKilled > killed);
        Assert.True(Camera.main.animation.IsPlaying("GameOver 1"));
        Game.NoErrors();
    }

    // Shot for a quarter of its life once hurled in, the hard Dopler runs away with its body on it.
    [Fact]
    public void HardDoplerRunsAwayWithItsBody()
    {
        LevelManager manager = Game.Level(30, () => { PlayerScript.playerDamage = 200; PlayerScript.fireRate = 4; });
        manager.SendMessage("DoplerSpawnH");
        Host.Frame();
        DoplerScriptHard dopler = GameObject.Find("DoplerPrefabHard(Clone)").GetComponent<DoplerScriptHard>();
        Transform body = dopler.transform.Find("assaultBot");
        Fight(() => dopler.collider.enabled ? dopler.gameObject : Nearest(dopler.gameObject), () => dopler.transform.localScale.x > 1.2f);
        Assert.Equal(new Vector3(0, 0, -3), body.localPosition);
        Vector3 at = dopler.transform.position;
        Host.Wait(1);
        Assert.True((dopler.transform.position - at).magnitude > 3);
        Assert.Equal((Vector2)dopler.transform.position, (Vector2)body.position);
        Game.NoErrors();
    }

    [Fact]
    public void MothershipSpawnsFromItsOpenPodsAndTurnsIntoTwoDirigibles()
    {
        // Survival brings it on wave 20, at the slot's level: below 21 the normal one. The first
        // wave's spawn, just begun, is made the twentieth.
        LevelManager manager = Game.Level(1, () => BeginScript.Survival = 1);
        manager.wave = 20;
        Host.Wait(5);
        MothershipScript mothership = GameObject.Find("mothership(Clone)").GetComponent<MothershipScript>();
        Transform pods = mothership.transform.Find("BAM1_group");
        Transform left = pods.Find("leftSide1"), right = pods.Find("rightSide1");
        Transform[] spawns = { mothership.transform.Find("SpawnL"), mothership.transform.Find("SpawnR") };

        // It comes down to its loop round the planet and follows it; its closed pods take no
        // damage, its open ones do.
        Fight(() => left.gameObject, () => (mothership.transform.position - new Vector3(0, 3.5f, 0)).magnitude < 0.1f);
        Vector3 onLoop = mothership.transform.position;
        Fight(() => left.gameObject, () => pods.animation.IsPlaying("idle1"));
        Assert.True(mothership.transform.position != onLoop);
        Assert.Equal(mothership.startLife, mothership.lifePoints);
        Fight(() => left.gameObject, () => mothership.lifePoints < mothership.startLife, 30);

        // From the pods come a swarmer, a charger and a copter each round.
        HashSet<string> sent = new HashSet<string>();
        Fight(() => Nearest(mothership.gameObject), () =>
        {
            foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy"))
                if (e != mothership.gameObject && spawns.Any(p => (e.transform.position - p.position).magnitude < 0.1f)) sent.Add(e.name);
            return sent.Count == 3;
        }, 100);
        Assert.Equal(new[] { "Copter(Clone)", "NewEnemyPrefab(Clone)", "Swarmer(Clone)" }, sent.OrderBy(n => n));

        // With both pods shot off it turns into two Dirigibles.
        Fight(() => left != null ? left.gameObject : right.gameObject, () => GameObject.Find("Dirigible(Clone)") != null);
        Host.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.name == "Dirigible(Clone)"));
        Assert.True(mothership == null || mothership.transform.position.z < -40);
        Game.NoErrors();
    }

    // Mayhem's blast carries the SuperIce tag while its particles reach the enemies: the hard
    // Dopler takes the charged ice damage and can be hit again; frozen, it holds its fire.
    [Fact]
    public void MayhemsIceHitsTheHardDopler()
    {
        LevelManager manager = Game.Level(30, () => PlayerScript.iceDur = 10);
        manager.SendMessage("DoplerSpawnH");
        Host.Wait(2);
        DoplerScriptHard dopler = GameObject.Find("DoplerPrefabHard(Clone)").GetComponent<DoplerScriptHard>();
        GameObject blast = GameObject.Find("SuperWeapon").transform.GetChild(1).GetChild(1).gameObject;
        Host.Key("W");
        Game.Until(() => blast.tag == "SuperIce");
        float life = dopler.lifePoints;
        dopler.SendMessage("OnParticleCollision", blast);
        Assert.Equal(life - PlayerScript.iceDmg * PlayerScript.chargedBlast, dopler.lifePoints);
        Assert.True(dopler.destruction);
        Renderer gun = dopler.transform.Find("Flash").renderer;
        Host.Wait(1.5f);
        Vector3 held = dopler.transform.position;
        bool charged = false;
        for (float t = 0; t < 7; t += Host.FrameTime)
        {
            Host.Frame();
            charged |= gun.enabled && gun.sharedMaterial.color.a == 0.9f;
        }
        Assert.Equal(held, dopler.transform.position);
        Assert.False(charged);
        Game.NoErrors();
    }
}
