using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Loads scenes through the scene table and turns the example's commands into frames and mouse
/// input: "tap NAME", "tap X Y", "drag X1 Y1 X2 Y2 [X3 Y3 ...]", "wait S" and "show".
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
                Vector2[] points = new Vector2[(words.Length - 1) / 2];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new Vector2(Number(words[1 + 2 * i]), Number(words[2 + 2 * i]));
                }
                Drag(points);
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

    /// <summary>
    /// Presses at the first point, moves through the others in steps of DRAG_STEP and releases at
    /// the last.
    /// </summary>
    static void Drag(Vector2[] points)
    {
        Host.Press(points[0]);
        for (int i = 1; i < points.Length; i++)
        {
            Vector2 from = points[i - 1], to = points[i];
            float length = (to - from).magnitude;
            for (float moved = DRAG_STEP; moved < length; moved += DRAG_STEP)
            {
                Host.Move(from + (to - from).normalized * moved);
            }
            Host.Move(to);
        }
        Host.Release(points[points.Length - 1]);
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
