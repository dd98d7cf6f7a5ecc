using System;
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

    /// <summary>No script threw or logged an error.</summary>
    public static void NoErrors() { Assert.Equal(new string[0], Engine.errors.ToArray()); }

    public static bool Called(string call) { return AndroidJavaObject.calls.Contains(call); }
}
