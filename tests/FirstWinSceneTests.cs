/*
 * Checks the results screen shown after a level: what is credited to money and energy on arrival,
 * the count-up of the shown totals, the grade and its achievement digits, the rating prompt, and
 * the skip and exit route. LevelEnd seeds the statics a finished level leaves behind and starts
 * the scene. Host.Wait then runs the timed sequence before texts and textures are read.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FirstWinSceneTests
{
    // The results screen as a finished level leaves it: the level's counters and money 1000,
    // energy 10 from before; 50 enemies were sent.
    static void LevelEnd(int level, bool gameover, int points, int energy, int mult, float health, int killed)
    {
        // All values go through the setup callback, so each case starts from money 1000 and energy
        // 10 whatever an earlier case left.
        Game.Start("FirstWinScene", () =>
        {
            LevelManager.Level = level;
            LevelManager.remHealth = health;
            LevelManager.maxEnemys = 50;
            PlayerScript.enemysKilled = killed;
            PlayerScript.gainedPoints = points;
            PlayerScript.gainedenergyPoints = energy;
            PlayerScript.maxmultiplier = mult;
            PlayerScript.Gameover = gameover;
            PlayerScript.money = 1000;
            PlayerScript.energyPoints = 10;
        });
    }

    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// The grade is read from the name of GradeL's texture; the stub's Resources.Load names a blank
    /// texture after the last part of its path, so the name alone identifies the grade.
    /// </summary>
    static string Grade() { return GameObject.Find("GradeL").renderer.material.mainTexture.name; }

    [Fact]
    public void PassedLevelCreditsBonusesCountsUpAndGrades()
    {
        LevelEnd(3, false, 200, 100, 50, 90, 45);
        // 318 money and 129 energy are credited at once, before any wait, while the shown total
        // still starts at 200 and only reaches 318 and 129 after the count-up.
        Assert.Equal(1000 + 318, PlayerScript.money);
        Assert.Equal(10 + 129, PlayerScript.energyPoints);
        Assert.Equal("Level: 3", Text("Level"));
        // 45 of 50 killed is 90 percent, and with health 90 the mean (90 + 90) / 2 = 90 gives an
        // A, the value CalcValue shows later.
        Assert.Equal("45/50:90", Text("enmykilled"));
        Assert.Equal("90%", Text("Barrier"));
        Assert.Equal("200", Text("TotalPoints"));
        Assert.True(Game.Called("PassedLevel(3)"));

        Host.Wait(6);
        Assert.Equal("318", Text("TotalPoints"));
        Assert.Equal("129", Text("TotalEnergy"));
        Assert.Equal("90", Text("CalcValue"));
        Assert.Equal("gradeA", Grade());
        Assert.Equal("gradeAGlow", GameObject.Find("Grade2").renderer.material.mainTexture.name);
        Assert.Equal(1, BeginScript.achievements[3]);
        // achievements[6] keeps one decimal place per grade: A sets 10000 here, and the next cases
        // show B 1000, C 100 and D 10.
        Assert.Equal(10000, BeginScript.achievements[6]);
        // maxEnemys is cleared to 0 once the screen has used it.
        Assert.Equal(0, LevelManager.maxEnemys);
        Assert.Equal(new[] { "PassedLevel(3)" }, AndroidJavaObject.calls); // the WWW check failed: no ad

        Game.NoErrors();
    }

    [Fact]
    public void GradeBoundariesRaiseTheirAchievementDigitOnce()
    {
        // (health + kill %) / 2: 85 is B, 70 is C, 60 is D; each digit of achievements[6] goes 0 to 1.
        foreach (var c in new[] { (80f, 45, "gradeB", 1001), (60f, 40, "gradeC", 101), (50f, 35, "gradeD", 11) })
        {
            // Health 80 with 45 of 50 killed (90 percent) averages 85, a B, adding 1000 to the
            // seeded 1 for 1001; 60 and 80 percent give 70, C, 101; 50 and 70 percent give 60, D,
            // 11.
            LevelEnd(2, false, 100, 100, 1, c.Item1, c.Item2);
            // Seeded after Start, so the F digit is already 1 and each grade adds only its own
            // place.
            BeginScript.achievements[6] = 1;
            Host.Wait(3);
            Assert.Equal(c.Item3, Grade());
            Assert.Equal(c.Item4, BeginScript.achievements[6]);
        }
        Game.NoErrors();
    }

    [Fact]
    public void GameOverCreditsPointsAnd50EnergyAndShowsF()
    {
        LevelEnd(4, true, 150, 300, 50, 90, 10);
        // On game over only the 150 points become money, energy is a fixed 50 instead of the
        // earned 300, the barrier shows 0% despite health 90, and KilledOnLevel is reported
        // instead of PassedLevel.
        Assert.Equal(1000 + 150, PlayerScript.money);
        Assert.Equal(10 + 50, PlayerScript.energyPoints);
        Assert.Equal("0%", Text("Barrier"));
        Assert.Equal("50", Text("TotalEnergy"));
        Assert.True(Game.Called("KilledOnLevel(4)"));
        Assert.False(Game.Called("PassedLevel(4)"));

        Host.Wait(1.1f);
        Assert.Equal("gradeF", Grade());
        // F appears after about a second and sets only the ones place of achievements[6].
        Assert.Equal(1, BeginScript.achievements[6]);
        Host.Wait(5);
        Assert.Equal("150", Text("TotalPoints"));
        Game.NoErrors();
    }

    [Fact]
    public void RatingPromptEveryFifthLevelAboveTheLastRated()
    {
        List<string> log = new List<string>();
        // Log lines go to this list so that the OpenURL line can be checked; Output is set back to
        // a no-op at the end.
        Engine.Output = log.Add;
        LevelEnd(5, false, 200, 100, 50, 90, 45);
        Host.Wait(3.5f);
        Assert.True(GameObject.Find("RateApp").animation.IsPlaying("rateAppAnimation"));
        Host.Tap("RateAppYes");
        // Yes stores 5000 as the rate in prefs and in PlayerScript.rate, and closes the prompt by
        // playing its animation at speed -1, backwards.
        Assert.Equal(5000, PlayerPrefs.GetInt("rate"));
        Assert.Equal(5000, PlayerScript.rate);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.Defender3", log);
        Assert.Equal(-1, GameObject.Find("RateApp").animation["rateAppAnimation"].speed);

        // Rated at 10 already: no prompt, the tap hint shows.
        LevelEnd(10, false, 200, 100, 50, 90, 45);
        PlayerScript.rate = 10;
        Host.Wait(3.5f);
        Assert.False(GameObject.Find("RateApp").animation.isPlaying);
        Assert.True(GameObject.Find("TapMessage").animation.isPlaying);

        // No closes the prompt and writes nothing.
        log.Clear();
        LevelEnd(10, false, 200, 100, 50, 90, 45);
        // With the last rating at 5, level 10 is a fifth level above it, so the prompt shows
        // again.
        PlayerScript.rate = 5;
        Host.Wait(3.5f);
        Host.Tap("RateAppNo");
        Assert.Equal(-1, GameObject.Find("RateApp").animation["rateAppAnimation"].speed);
        Assert.True(GameObject.Find("TapMessage").animation.isPlaying);
        Assert.False(PlayerPrefs.HasKey("rate"));
        Assert.DoesNotContain(log, l => l.StartsWith("OpenURL"));
        Engine.Output = s => { };
        Game.NoErrors();
    }

    [Fact]
    public void SkipShowsTheCreditedTotalsThenTheWayOutLoadsWinScene()
    {
        // A long count-up: still running after 3 s. Held until its last step, the release skips it.
        LevelEnd(3, false, 1000000, 1000, 100, 100, 50);
        Host.Wait(3.2f);
        // The pointer is held until TotalPoints shows the final 2100000; the 300-frame cap keeps
        // the loop finite if that text never appears.
        Engine.PressPointer();
        for (int i = 0; i < 300 && Text("TotalPoints") != "2100000"; i++) Host.Frame();
        Engine.ReleasePointer();
        Host.Frame();
        // After the release, energy is 10 plus the credited 1550 and the label shows 1550, but the
        // camera does not move until TotalPoints is tapped.
        Assert.Equal(10 + 1550, PlayerScript.energyPoints);
        Assert.Equal("1550", Text("TotalEnergy"));
        Assert.False(Camera.main.animation.IsPlaying("MovLeft"));

        Host.Tap("TotalPoints");
        Assert.True(Camera.main.animation.IsPlaying("MovLeft"));
        Host.Event("Load");
        Assert.Equal("WinScene", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Fact]
    public void GradeClipEventPlaysTheParticles()
    {
        LevelEnd(3, false, 200, 100, 50, 90, 45);
        // Fires PlayPArticle on GradeL, the object that shows the grade, and expects the scene's
        // particle system to start.
        Host.Event("PlayPArticle", "GradeL");
        Assert.True(GameObject.Find("Particle System").particleSystem.isPlaying);
        Game.NoErrors();
    }
}
