/*
 * Tests the Sentence scene. Start finds the Korean for the English sentence being said, Hit jumps
 * at one syllable's floating block, and Bar reads the sentence bar back from the screen dump, so
 * each test can compare the bar after hits or a wait.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SentenceTests
{
    /// <summary>
    /// Starts the game and gives the Korean of the sentence that the player says in English.
    /// </summary>
    static string Start()
    {
        Play.Start("Sentence");
        string english = Jumping.Said(Play.Screen());
        // Rows are read as Korean, a comma, then English. The row chosen is the one whose trimmed
        // text ends in a comma followed by the spoken English, and First throws if no row does.
        string line = Resources.Load<TextAsset>("Sentences").text.Split('\n').First(row => row.Trim().EndsWith("," + english));
        // The Korean is everything before the first comma.
        return line.Substring(0, line.IndexOf(','));
    }

    static void Hit(char syllable)
    {
        Jumping.JumpAt(Jumping.WhenClear("FloatingText", syllable.ToString()));
    }

    static string Bar(string screen)
    {
        // Joins the text of every SentenceBlockText line in screen order, so blocks showing A and
        // then B give AB.
        return string.Concat(Regex.Matches(screen, "text \"SentenceBlockText\" [^:]*: (.*)\n").Select(line => line.Groups[1].Value));
    }

    [Fact]
    public void HittingTheSyllablesInOrderFillsTheBarAndFinishes()
    {
        string sentence = Start();
        foreach (char syllable in sentence.Where(JamoMatching.isKorean))
        {
            Hit(syllable);
        }

        string screen = Play.Screen();
        Assert.Equal(sentence, Bar(screen));
        Assert.Contains("text \"FinishText\" (0, 0.5): Finish\n", screen);
    }

    [Fact]
    public void AWrongSentenceFlashesAndStuns()
    {
        string sentence = Start();
        // Hitting the syllables in reverse order builds a wrong sentence.
        foreach (char syllable in sentence.Where(JamoMatching.isKorean).Reverse())
        {
            Hit(syllable);
        }
        float x = Jumping.Player.transform.position.x;
        // The x position is taken before tapping Right, so an unchanged x after 0.2 seconds shows
        // the player was stunned and could not move.
        Play.Do("tap Right", "wait 0.2");

        string screen = Play.Screen();
        Assert.Contains("SentenceBlockWrong", screen);
        Assert.DoesNotContain("FinishText", screen);
        Assert.Equal(GameMainScript.ANIMATION_SPARK, Host.Find("Spark").GetComponent<Animator>().lastTrigger);
        Assert.Equal(x, Jumping.Player.transform.position.x);
    }

    [Fact]
    public void HittingABlockAgainTakesItsSyllableBack()
    {
        char first = Start().First(JamoMatching.isKorean);
        Hit(first);
        Assert.StartsWith(first.ToString(), Bar(Play.Screen()));

        Hit(first);
        Assert.DoesNotContain(first.ToString(), Bar(Play.Screen()));
    }

    [Fact]
    public void RunningOutOfTimeSaysYouLoseAndEndsTheGame()
    {
        char first = Start().First(JamoMatching.isKorean);
        // Waiting 61 seconds runs out the time. After that, a hit no longer adds its syllable to
        // the bar.
        Play.Do("wait 61");
        Assert.Contains("text \"FinishText\" (0, 0.5): You lose\n", Play.Screen());
        Hit(first);
        Assert.DoesNotContain(first.ToString(), Bar(Play.Screen()));
    }
}
