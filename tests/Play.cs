using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new player at Intro, driven through the example's scenes; what sounds is heard on the console.
public abstract class Play
{
    readonly StringWriter heard = new StringWriter();

    protected Play()
    {
        // A fresh writer per test instance, so Heard counts only this test's sounds; the assembly
        // runs tests one at a time because Console is shared.
        Console.SetOut(heard);
        Game.Start();
    }

    protected static string Scene { get { return Application.loadedLevelName; } }

    protected static void Click(params string[] names)
    {
        // Each click must succeed; the object's name is the failure message.
        foreach (string name in names) Assert.True(Game.Mouse(name, true), name);
    }

    // A click that lets only one frame pass before the next.
    protected static void QuickClick(string name)
    {
        // Only 0.1 s passes, so anything this click starts is still running at the next input.
        Host.Mouse(Game.Find(name).transform.position, true);
        Host.Frame(0.1f);
    }

    // The object's line on the screen, or null when it is not shown.
    protected static string Seen(string name)
    {
        // Matching the whole name or the name plus a space keeps "Level1" from matching "Level10".
        return Game.Screen().Split('\n').FirstOrDefault(line => line == "  " + name || line.StartsWith("  " + name + " "));
    }

    protected int Heard(string line) { return heard.ToString().Split('\n').Count(said => said == line); }

    /// <summary>
    /// The cast truncates, so an angle of 179.9 reads as 179.
    /// </summary>
    protected static int Turn(string gear) { return (int)Game.Find(gear).transform.eulerAngles.y; }

    // Turns each gear in order to 180 degrees, as a player solves the shared layout.
    protected static void Solve()
    {
        foreach (string gear in new[] { "Gear1", "Gear2", "Gear3" })
            for (int click = 0; click < 4 && Turn(gear) != 180; click++) Click(gear);
    }
}
