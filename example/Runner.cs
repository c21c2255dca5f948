using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Loads scenes through the scene table and turns the example's commands into frames and mouse
/// input: "tap NAME", "tap X Y", "drag X1 Y1 X2 Y2", "wait S" and "show".
/// </summary>
public static class Runner
{
    const float SETTLE_SECONDS = 0.1f;
    const float DRAG_STEP = 0.1f;

    /// <summary>
    /// Builds the named scene as Unity would load it and lets its scripts start. A scene other than
    /// the main menu is tried on its own, so the host loads the Hangul table that the main menu
    /// would have loaded.
    /// </summary>
    public static void Start(string sceneName)
    {
        if (sceneName != Scenes.Names[0])
        {
            JamoMatching.init(Make.Data("HangulTable"));
        }
        Host.SceneBuilder = Scenes.Build;
        Host.LoadScene(Scenes.Number(sceneName));
        Host.Run(SETTLE_SECONDS);
    }

    /// <summary>
    /// Runs one command and returns what it prints.
    /// </summary>
    public static string Do(string command)
    {
        string[] words = command.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        switch (words[0])
        {
            case "tap":
                if (words.Length == 3 && IsNumber(words[1]) && IsNumber(words[2]))
                {
                    Tap(new Vector2(Number(words[1]), Number(words[2])));
                    return "";
                }
                string name = command.Trim().Substring(4).Trim();
                GameObject target = Host.Find(name);
                if (target == null)
                {
                    return "no object " + name + "\n";
                }
                Tap(Host.TapPoint(target));
                return "";
            case "drag":
                Drag(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                return "";
            case "wait":
                Host.Run(Number(words[1]));
                return "";
            case "show":
                return Host.Dump();
            default:
                return "unknown command " + words[0] + "\n";
        }
    }

    static void Tap(Vector2 point)
    {
        Host.Press(point);
        Host.Release(point);
        Host.Run(SETTLE_SECONDS);
    }

    static void Drag(Vector2 from, Vector2 to)
    {
        Host.Press(from);
        float length = (to - from).magnitude;
        for (float moved = DRAG_STEP; moved < length; moved += DRAG_STEP)
        {
            Host.Move(from + (to - from).normalized * moved);
        }
        Host.Move(to);
        Host.Release(to);
        Host.Run(SETTLE_SECONDS);
    }

    static bool IsNumber(string word)
    {
        float ignored;
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out ignored);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
