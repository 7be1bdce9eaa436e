using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Shared by all tests: the example as a process, and the GamePlay level in this one.</summary>
static class H
{
    public const string Start = "wait 5.5\n";
    public const string Play = Start + "tap 3_PlayBtn\nwait 3\n";

    static string Prefs(string seed)
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "trucktest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = System.IO.Path.Combine(dir, "prefs.txt");
        if (seed != null)
        {
            File.WriteAllText(file, seed.Replace(" ", "\t").Replace(";", "\n") + "\n");
        }
        return file;
    }

    /// <summary>Runs the example on the commands; seed is "key value;key value" written before.</summary>
    public static string Run(string commands, string seed = null) { string f; return Run(commands, seed, out f); }

    public static string Run(string commands, string seed, out string prefsFile)
    {
        prefsFile = Prefs(seed);
        return Exec(commands, prefsFile);
    }

    public static string Exec(string commands, string prefsFile)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", System.IO.Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        info.Environment["PLAYERPREFS"] = prefsFile;
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(commands);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    public static Dictionary<string, string> Saved(string prefsFile)
    {
        return File.ReadAllLines(prefsFile).Where(l => l.Contains('\t'))
            .ToDictionary(l => l.Substring(0, l.IndexOf('\t')), l => l.Substring(l.IndexOf('\t') + 1));
    }

    /// <summary>The output after the command line "> command" (its n-th occurrence), up to the next command.</summary>
    public static string After(string output, string command, int n = 1)
    {
        int at = -1;
        for (int i = 0; i < n; i++)
        {
            at = output.IndexOf("> " + command + "\n", at + 1, StringComparison.Ordinal);
            Assert.True(at >= 0, "no command " + command + " in:\n" + output);
        }
        int end = output.IndexOf("\n> ", at + 1, StringComparison.Ordinal);
        return end < 0 ? output.Substring(at) : output.Substring(at, end - at + 1);
    }

    /// <summary>A number from the last truck line of a block, e.g. Truck(block, "speed").</summary>
    public static float Truck(string block, string field)
    {
        string line = block.Split('\n').Last(l => l.StartsWith("  truck "));
        string[] words = line.Trim().Split(' ');
        return float.Parse(words[Array.IndexOf(words, field) + 1], System.Globalization.CultureInfo.InvariantCulture);
    }

    // ---- in-process ----

    public static GameManager Level(string seed = null)
    {
        PlayerPrefs.FilePath = Prefs(seed);
        PlayerPrefs.Reload();
        UnityEngine.Random.InitState(7);
        ExternalInterfaceHandler._BillingPaid = false;
        DataHadler.OnGameRestart();
        DataHadler._PathIndex = 0;
        DataHadler._CrayonIndex = 0;
        DataHadler._GameOverCount = 0;
        // A fresh process has no subscribers left by the levels of earlier tests.
        foreach (var f in typeof(EventManager).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
        {
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        }
        Scenes.Register();
        Host.LoadLevelNow("GamePlay");
        Step(0.2f);
        return GameManager._gameManagerInstance;
    }

    public static void Step(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += 1f / 30f)
        {
            Host.Step(1f / 30f);
        }
    }

    /// <summary>The shown screen of a screen manager.</summary>
    public static T Shown<T>(ScreenManager manager) where T : Component
    {
        return manager.GetComponentInChildren<T>();
    }

    /// <summary>The item of that name on a screen, as its manager receives it.</summary>
    public static GUIItem Item(Component screen, string name)
    {
        return screen.GetComponentsInChildren<GUIItem>(true).First(i => i.name == name);
    }

    /// <summary>Captures what the game logs while the action runs.</summary>
    public static string Log(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(before); }
        return log.ToString();
    }
}
