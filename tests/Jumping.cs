using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays the jumping games as a person does: reads where the screen shows a text, puts the player
/// under it and taps Jump.
/// </summary>
static class Jumping
{
    const float STANDING_Y = -2.75f;
    static readonly Regex TextLine = new Regex("^text \"([^\"]*)\" \\(([^,]*), ([^)]*)\\): (.*)$", RegexOptions.Multiline);

    public static PangPlayerScript Player
    {
        get { return Host.Find("Player").GetComponent<PangPlayerScript>(); }
    }

    static Vector2 Where(string screen, string name, string text)
    {
        foreach (Match line in TextLine.Matches(screen))
        {
            if (line.Groups[1].Value == name && line.Groups[4].Value == text)
            {
                return new Vector2(Number(line.Groups[2].Value), Number(line.Groups[3].Value));
            }
        }
        throw new Xunit.Sdk.XunitException("the screen shows no " + name + " " + text + "\n" + screen);
    }

    /// <summary>
    /// Where the screen shows the object of that name with that text, once no other object of that
    /// name is in the way of a jump at it.
    /// </summary>
    public static Vector2 WhenClear(string name, string text)
    {
        for (int tries = 0; ; tries++)
        {
            string screen = Play.Screen();
            Vector2 target = Where(screen, name, text);
            bool isClear = TextLine.Matches(screen).All(line => line.Groups[1].Value != name || line.Groups[4].Value == text
                || Math.Abs(Number(line.Groups[2].Value) - target.x) > 1.2f || Math.Abs(Number(line.Groups[3].Value) - target.y + 1) > 2f);
            if (isClear || tries == 50)
            {
                return target;
            }
            Play.Do("wait 0.1");
        }
    }

    /// <summary>
    /// What the player says, as the screen shows it.
    /// </summary>
    public static string Said(string screen)
    {
        return TextLine.Match(screen.Substring(screen.IndexOf("text \"SpeechText\""))).Groups[4].Value;
    }

    /// <summary>
    /// Puts the player two units under the point, jumps, then puts it back on the floor to land: in
    /// the stand-in bodies pass through each other, so a player falling through a box or block
    /// would hit it, where in Unity it lands on it.
    /// </summary>
    public static void JumpAt(Vector2 point)
    {
        Player.setPosition(point - new Vector2(0, 2));
        Play.Do("tap Jump");
        Player.setPosition(new Vector2(point.x, STANDING_Y));
        Play.Do("wait 0.1");
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
