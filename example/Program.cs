// The start: loads BeginScene and reads the player's commands from standard input, one per line
// (see README.md), printing what the game logs, its scene loads and its calls to the activity.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.Output = Console.WriteLine;
        Host.Paced = true;
        Host.Start("BeginScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.Run(line)) Console.WriteLine("unknown command: " + line);
        }
    }
}
