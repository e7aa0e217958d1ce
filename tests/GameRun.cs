using System;
using System.Diagnostics;
using System.IO;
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
        DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataDir);
    }

    /// <summary>
    /// Runs the script and returns what the game printed on standard output.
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
    /// The text a `show` printed for the object at path, or null when it was not shown.
    /// </summary>
    public static string Line(string output, string path)
    {
        foreach (string line in output.Split('\n'))
        {
            if (line.StartsWith(path + " ") || line == path)
            {
                return line.Substring(path.Length).Trim();
            }
        }
        return null;
    }
}
