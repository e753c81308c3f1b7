using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]      // The engine stand-in's state is shared

// Each test launches the game as the example does, on fresh prefs, and reads what the player sees.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();       // The stand-ins' console lines
    protected readonly Host host;

    protected GameTest()
    {
        PlayerPrefs.saved.Clear();
        GamePlay.ad = 0;        // Not saved: a new launch starts at 0
        Console.SetOut(output);
        host = new Host();
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
            host.Do(command);
    }

    protected string Saw(string key) { return host.state[key]; }

    protected void Stunt(int level, params string[] before)      // A stunt level, opened from the shop
    {
        Do(before);
        Do("StuntMode", "PlayLevel", "SelectLevel " + level);
    }
}
