using System;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a fresh engine, fresh PlayerPrefs and the game's static fields as the
// program starts with them, then loads a scene through the host's scene table.
public static class Game
{
    /// <summary>
    /// Starts the program in BeginScene, as a player does, which makes the persistent objects;
    /// then runs setup (prefs, statics) and loads the scene, running its first frame.
    /// </summary>
    public static void Start(string scene, Action setup = null)
    {
        Engine.Reset();
        foreach (Type t in typeof(BeginScript).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
        }
        Host.Start("BeginScene");
        if (setup != null) setup();
        if (scene == "BeginScene" && setup == null) return;
        Engine.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// PlayScene at the given level, from a slot loaded as First leaves a new save, past the
    /// tutorial; setup then gives what the player has bought or chosen.
    /// </summary>
    public static LevelManager Level(int level, Action setup = null)
    {
        Start("PlayScene", () =>
        {
            PlayerScript.Reset();
            PlayerScript.loadedSave = 1;
            LevelManager.Level = level;
            PlayerPrefs.SetInt("Tutorial", 1);
            if (setup != null) setup();
        });
        return GameObject.Find("Manager").GetComponent<LevelManager>();
    }

    /// <summary>No script threw or logged an error.</summary>
    public static void NoErrors() { Assert.Equal(new string[0], Engine.errors.ToArray()); }

    /// <summary>
    /// Runs frames at real time until the condition holds, for the scripts that wait on the wall
    /// clock (DateTime.Now); fails after the given seconds.
    /// </summary>
    public static void Until(Func<bool> condition, float seconds = 15)
    {
        Stopwatch clock = Stopwatch.StartNew();
        Host.Paced = true;
        try
        {
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Host.Frame();
            }
        }
        finally { Host.Paced = false; }
    }

    /// <summary>Taps the named object (or, with none, at the pointer), at real time, until the condition holds.</summary>
    public static void TapUntil(Func<bool> condition, string name = null, float seconds = 15)
    {
        Until(() =>
        {
            if (condition()) return true;
            if (name != null) Engine.PointAt(name);
            Engine.PressPointer();
            Host.Frame();
            Engine.ReleasePointer();
            return false;
        }, seconds);
    }

    public static bool Called(string call) { return AndroidJavaObject.calls.Contains(call); }
}
