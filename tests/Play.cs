using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Starts a scene through the example's runner on a fresh engine and game state, as the program
/// starts it, and drives it with the example's commands.
/// </summary>
static class Play
{
    public static void Start(string sceneName)
    {
        TestWorld.Reset();
        Runner.Start(sceneName);
    }

    public static string Do(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
        {
            printed += Runner.Do(command);
        }
        return printed;
    }

    public static string Screen()
    {
        return Runner.Do("show");
    }

    static readonly Regex Line = new Regex("^(\\w+) \"(.*?)\" \\((\\S+), (\\S+)\\): (.*)$", RegexOptions.Multiline);

    /// <summary>
    /// What the screen shows on the objects of that name, in screen order: texts, and the names of
    /// sprites; only texts when asked.
    /// </summary>
    public static List<string> Shown(string screen, string name, bool textsOnly = false)
    {
        return Line.Matches(screen).Where(line => line.Groups[2].Value == name && (!textsOnly || line.Groups[1].Value == "text"))
            .Select(line => line.Groups[5].Value).ToList();
    }

    /// <summary>
    /// Where the screen shows the objects of that name (with that text or sprite, when given), in
    /// screen order.
    /// </summary>
    public static List<Vector2> Where(string screen, string name, string shown = null)
    {
        return Line.Matches(screen).Where(line => line.Groups[2].Value == name && (shown == null || line.Groups[5].Value == shown))
            .Select(line => new Vector2(Number(line.Groups[3].Value), Number(line.Groups[4].Value))).ToList();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The first text shown on the object of that name, or null when none is shown.
    /// </summary>
    public static string Text(string screen, string name)
    {
        return Shown(screen, name, true).FirstOrDefault();
    }
}
