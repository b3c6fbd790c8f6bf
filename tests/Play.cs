using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, with its saved values in a fresh file, and drives it by the
/// start's commands.
/// </summary>
public abstract class Play
{
    protected readonly List<string> printed = new List<string>();
    protected readonly Host host;

    protected Play()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "mine-defence-tests.prefs");
        File.Delete(prefs);
        System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        GA_Queue.Items.Clear();
        host = new Host(printed.Add);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    // Opens level n from the main menu, as a player who has unlocked it.
    protected void Level(int n)
    {
        PlayerPrefs.SetInt("lvlWin", n);
        Run("press ChooseLvl", "press lvl" + n, "wait 0.04");
    }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static VariableStatic Game { get { return VariableStatic.instance; } }
    protected static T[] All<T>() where T : Object { return Object.FindObjectsOfType<T>(); }

    // Runs frames until the condition holds, for at most the given seconds of play.
    protected void Until(System.Func<bool> condition, float seconds = 30)
    {
        for (float t = 0; t < seconds && !condition(); t += Engine.step) Run("wait 0.02");
        Assert.True(condition());
    }

    // Keeps the goblins in their doors, so that the run has the gnome alone.
    protected static void NoGoblins()
    {
        foreach (MonstersSpawner door in All<MonstersSpawner>()) door.timeToNextWave = 1000;
    }

    // Buys the trap of a shop button and places it with a click on the world point x y.
    protected void Place(string button, float x, float y)
    {
        Run("press " + button, "move " + x + " " + y, "click " + x + " " + y);
    }
}
