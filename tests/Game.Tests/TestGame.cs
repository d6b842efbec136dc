// Starts a game through the start's own host, on a fresh PlayerPrefs file; the engine is one per process, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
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

    /// <summary>A Club start on PlayerPrefs that hold what an earlier session saved.</summary>
    public static Host StartClub(params (string key, int value)[] saved)
    {
        FreshPrefs();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
        return Start("club", freshPrefs: false);
    }

    /// <summary>The player leaves (pause saves the base) and comes back when the saved timers of that type are that much older.</summary>
    public static Host ComeBackLater(Host host, Timer.timerTypes type, int seconds)
    {
        host.Do("pause");
        for (int id = 0; id < 100; id++)
            if (PlayerPrefs.HasKey(id + "type") && PlayerPrefs.GetInt(id + "type") == (int)type)
                foreach (string key in new[] { id + "st", id + "et" })
                    PlayerPrefs.SetString(key, DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key))).AddSeconds(-seconds).ToBinary().ToString());
        return Start("club", freshPrefs: false);
    }

    /// <summary>A data holder of the Harbor's newer rig.</summary>
    public static T HarborData<T>() where T : Component => GameObject.Find("Harbor/DataControl").GetComponent<T>();

    /// <summary>A saved Harbor timer's end (its start_time) moved to now, as if its time had passed (the timers run on the clock).</summary>
    public static void EndTimer(int id)
    {
        var timers = HarborData<user_timers>().userTimers;
        int i = timers.FindIndex(t => t.id == id);
        var timer = timers[i];
        timer.start_time = DateTime.Now;
        timers[i] = timer;
    }

    /// <summary>The Harbor's older rig.</summary>
    public static controlScript OldRig() => GameObject.Find("_Control").GetComponent<controlScript>();

    /// <summary>How many of that element the newer rig's cargo storage holds.</summary>
    public static int Stored(elementClass.elementTypes type) =>
        HarborData<user_storage>().GetStorageByType(storageClass.storageTypes.cargo).cargo.Where(c => c.type == type).Sum(c => c.count);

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
