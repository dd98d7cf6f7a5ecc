// The host's commands, as the console reads them and as the tests call them: each does what a
// player's input would do and runs the frames that Unity would run for it.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Host
{
    public const float FrameTime = 1f / 30;
    /// <summary>When set, frames are paced at real time (the console); tests run them at once.</summary>
    public static bool Paced;

    /// <summary>Builds the scene table into the engine and loads the scene, then runs a first frame.</summary>
    public static void Start(string scene)
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Frame();
    }

    public static void Frame()
    {
        Stopwatch clock = Stopwatch.StartNew();
        Engine.Frame(FrameTime);
        if (Paced)
        {
            int rest = (int)(FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (rest > 0) Thread.Sleep(rest);
        }
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
    }

    /// <summary>Press and release on the named object, as mouse button 0 and as one touch.</summary>
    public static void Tap(string name)
    {
        Engine.PointAt(name);
        Engine.PressPointer();
        Frame();
        Engine.ReleasePointer();
        Frame();
    }

    public static KeyCode KeyOf(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

    public static void Key(string name)
    {
        Engine.PressKey(KeyOf(name));
        Frame();
        Engine.ReleaseKey(KeyOf(name));
        Frame();
    }

    /// <summary>A clip's event: calls the method on the object's scripts ("Main Camera" by default).</summary>
    public static void Event(string method, string objectName = "Main Camera")
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null) Console.WriteLine("no object " + objectName);
        else go.SendMessage(method);
        Frame();
    }

    /// <summary>Runs one command line; returns false when it is not understood.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        string arg = w.Length > 1 ? w[1].Trim() : "";
        switch (w[0])
        {
            case "tap": Tap(arg); return true;
            case "key": Key(arg); return true;
            // Mouse0 is mouse button 0 and one finger, held at the pointer until released.
            case "press":
                if (arg == "Mouse0") Engine.PressPointer(); else Engine.PressKey(KeyOf(arg));
                Frame();
                return true;
            case "release":
                if (arg == "Mouse0") Engine.ReleasePointer(); else Engine.ReleaseKey(KeyOf(arg));
                Frame();
                return true;
            case "pointer":
                string[] xy = arg.Split(' ');
                Engine.PointerTo(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                Frame();
                return true;
            case "event":
                string[] e = arg.Split(new[] { ' ' }, 2);
                if (e.Length > 1) Event(e[0], e[1]); else Event(e[0]);
                return true;
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
            case "prefs":
                foreach (string p in Engine.PlayerPrefsLines()) Console.WriteLine(p);
                return true;
        }
        return false;
    }
}
