using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Plays the example as a player does: commands on its standard input, the screen read from its
/// output. Each Play has a home of its own, so its PlayerPrefs file (its saved game) is its own and
/// survives from one run to the next.
/// </summary>
public sealed class Play
{
    private readonly string home = Directory.CreateTempSubdirectory("escape-room-").FullName;

    private string prefsFile => Path.Combine(home, ".escape-room-playerprefs");

    public string SavedData => File.ReadAllText(prefsFile);

    /// <summary>
    /// A started game saved with the given progress: "Has:Item:slot", "Used:Item", "Clear:Flag".
    /// </summary>
    public Play Saved(string progress = "")
    {
        var lines = new List<string> { "GameStatus\tGameStart" };
        foreach (string[] part in progress.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')))
        {
            if (part[0] == "Clear")
            {
                lines.Add($"Flag{(int)Enum.Parse<SettingData.Flags>(part[1])}\tClear");
                continue;
            }
            int item = (int)Enum.Parse<ItemManager.ItemTypes>(part[1]);
            lines.Add($"ItemStatus{item}\t{(part[0] == "Has" ? "Belonging" : "Used")}");
            if (part[0] == "Has") lines.Add($"Item{part[2]}\t{part[1]}");
        }
        File.WriteAllLines(prefsFile, lines);
        return this;
    }

    /// <summary>
    /// Runs the example with these commands ("Name*3" taps three times); returns what it printed
    /// before the first command, then what each command printed, its screen included.
    /// </summary>
    public string[] Run(params string[] commands) => RunWith("en_US.UTF-8", false, commands);

    public string[] RunWith(string language, bool offline, params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        if (offline) info.ArgumentList.Add("offline");
        info.Environment["HOME"] = home;
        info.Environment["LANG"] = language;
        info.Environment.Remove("LC_ALL");
        using Process process = Process.Start(info);
        foreach (string command in commands.SelectMany(expand)) process.StandardInput.WriteLine(command);
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Each command's part without the command's own echoed line.
        return ("\n" + output).Split("\n> ").Select(part => part.Substring(part.IndexOf('\n') + 1)).ToArray();
    }

    private static IEnumerable<string> expand(string command)
    {
        string[] parts = command.Split('*');
        return Enumerable.Repeat(parts[0], parts.Length == 2 ? int.Parse(parts[1]) : 1);
    }
}
