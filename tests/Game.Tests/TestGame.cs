// Starts a game through the start's own host, on a fresh PlayerPrefs file; the engine is one per process, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
    /// <summary>A fresh, empty PlayerPrefs file.</summary>
    public static string FreshPrefs()
    {
        string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        PlayerPrefs.FilePath = path;
        return path;
    }

    public static Host Start(string game, bool freshPrefs = true)
    {
        if (freshPrefs) FreshPrefs();
        Debug.quiet = true;
        var host = new Host(game);
        return host;
    }

    /// <summary>Runs a typed command and fails on a script exception or an unknown object.</summary>
    public static string Do(this Host host, string command)
    {
        Engine.Exceptions.Clear();
        string output = host.Execute(command);
        Assert.DoesNotContain("no active object", output);
        Assert.Empty(Engine.Exceptions);
        return output;
    }
}
