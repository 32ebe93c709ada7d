using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as the Unity player would do it: loads the level, reads one command a line from
/// standard input, runs frames for one second of game time after each, then prints the screen.
/// Commands: the name of an object taps its Button; back; pause; resume; offline; online; skip; wait N.
/// The argument "offline" starts the device offline before the first frame.
/// </summary>
public static class Program
{
    private const int FrameMilliseconds = 100;

    public static void Main(string[] args)
    {
        if (Array.IndexOf(args, "offline") >= 0) Player.Online = false;
        Level.Build();
        runFrames(1000);
        printScreen();
        string line;
        while (!Player.Quitting && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            execute(line);
            runFrames(1000);
            if (Player.Quitting) break;
            printScreen();
        }
        if (Player.Quitting) Console.WriteLine("[quit]");
        // As the Unity player does when it quits.
        PlayerPrefs.Save();
    }

    private static void execute(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "back": Player.PressBackKey(); break;
            case "pause": Player.SendApplicationPause(true); break;
            case "resume": Player.SendApplicationPause(false); break;
            case "offline": Player.Online = false; break;
            case "online": Player.Online = true; break;
            case "skip": RewardBasedVideoAd.Instance.SkipNext = true; break;
            case "wait" when words.Length == 2 && double.TryParse(words[1], out double seconds):
                runFrames((int)(seconds * 1000));
                break;
            default:
                GameObject target = GameObject.Find(command);
                Button button = target?.GetComponent<Button>();
                if (button == null) Console.WriteLine($"(nothing to tap named {command} on the screen)");
                else if (!button.Click()) Console.WriteLine($"({command} can't be tapped now)");
                break;
        }
    }

    private static void runFrames(int milliseconds)
    {
        for (int elapsed = 0; elapsed < milliseconds && !Player.Quitting; elapsed += FrameMilliseconds)
        {
            Player.RunFrame(FrameMilliseconds);
        }
    }

    private static void printScreen()
    {
        Console.WriteLine("--- screen ---");
        print(Level.Root.transform, 0);
        Console.WriteLine("--------------");
    }

    // Every object active in the hierarchy, indented under its parent.
    private static void print(Transform node, int depth)
    {
        GameObject go = node.gameObject;
        string line = new string(' ', depth * 2) + go.name;
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            line += image.enabled ? $" [{(image.sprite == null ? "no picture" : image.sprite.name)}]" : " [image hidden]";
            if (image.color != Color.white) line += $" colour {image.color}";
        }
        if (node.rotation.eulerAngles.z != 0) line += $" rotated {node.rotation.eulerAngles.z}";
        Vector3 position = node.localPosition;
        if (position.x != 0 || position.y != 0 || position.z != 0) line += $" at {position}";
        Text text = go.GetComponent<Text>();
        if (text != null) line += $" \"{text.text}\"";
        Button button = go.GetComponent<Button>();
        if (button != null) line += button.enabled && button.interactable ? " (tap)" : " (no tap)";
        Console.WriteLine(line);
        for (int i = 0; i < node.childCount; i++)
        {
            if (node.GetChild(i).gameObject.activeSelf) print(node.GetChild(i), depth + 1);
        }
    }
}
