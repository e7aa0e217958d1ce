using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example start as its own process on a script of commands, with its own data folder.
/// </summary>
public class GameRun
{
    public readonly string DataDir;

    public GameRun()
    {
        DataDir = NewDataDir();
    }

    /// <summary>
    /// The in-process tests keep their saved data in a folder of their own too.
    /// </summary>
    [ModuleInitializer]
    internal static void UseOwnDataDir()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", NewDataDir());
    }

    static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Runs the script (then quit) and returns what the game printed on standard output.
    /// </summary>
    public string Play(string script)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.Environment["GAME_DATA_DIR"] = DataDir;
        using (Process p = Process.Start(info))
        {
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            p.StandardInput.Write(script.Replace("\r", "") + "\nquit\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000), "the game did not end");
            return output;
        }
    }

    /// <summary>
    /// What each `show` printed: one dictionary per show, from object path to the rest of its line.
    /// </summary>
    public static List<Dictionary<string, string>> Shows(string output)
    {
        var shows = new List<Dictionary<string, string>>();
        foreach (string line in output.Split('\n'))
        {
            if (line.StartsWith("== t="))
            {
                shows.Add(new Dictionary<string, string>());
            }
            else if (shows.Count > 0 && line.Length > 0 && line != "==")
            {
                int cut = line.IndexOf(' ');
                shows[shows.Count - 1][cut < 0 ? line : line.Substring(0, cut)] = cut < 0 ? "" : line.Substring(cut + 1);
            }
        }
        return shows;
    }

    /// <summary>
    /// The text of the label at path in a show, without its quotes; null when it was not shown.
    /// </summary>
    public static string Label(Dictionary<string, string> show, string path)
    {
        string rest;
        if (!show.TryGetValue(path, out rest) || !rest.StartsWith("\""))
        {
            return null;
        }
        return rest.Substring(1, rest.IndexOf('"', 1) - 1);
    }

    /// <summary>
    /// A value the game saved in its PlayerPrefs file, or null.
    /// </summary>
    public string Saved(string key)
    {
        string file = Path.Combine(DataDir, "PlayerPrefs.json");
        if (!File.Exists(file))
        {
            return null;
        }
        using (var doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
        {
            foreach (var part in doc.RootElement.EnumerateObject())
            {
                System.Text.Json.JsonElement value;
                if (part.Value.TryGetProperty(key, out value))
                {
                    return value.ToString();
                }
            }
        }
        return null;
    }
}

/// <summary>
/// One game started in the test process, shared by the tests of the "game" collection.
/// </summary>
public class StartedGame
{
    public StartedGame()
    {
        EngineHost.CreatePlaceholder("Scene").AddComponent<CTProjectEntry>();
        EngineHost.Frame();
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<StartedGame>
{
}
