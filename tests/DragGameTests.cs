/*
 * Plays the DragGame scene through the test host. The screen dump gives the texts and positions of
 * named objects, and drag, tap and wait commands act on them. BuildWord reads the target word from
 * the Character(Clone) texts, splits each syllable with JamoMatching and drags each jamo to its
 * panel. The tests then check points, combo, pages, the win or loss panel and what UserDataScript
 * records afterwards.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DragGameTests
{
    /// <summary>
    /// Panels are picked by part index. JamoMatching lists initial, vowel and final in that order,
    /// so a syllable without a final has two parts and never reaches JongPanel.
    /// </summary>
    static readonly string[] Panels = { "ChoPanel", "JungPanel", "JongPanel" };
    /// <summary>
    /// Matches " (x, y)" after an object's name in the dump, capturing x and y as groups 1 and 2,
    /// so a pattern that appends the shown text makes that text group 3.
    /// </summary>
    const string AT = " \\(([^,]+), ([^)]+)\\)";

    static void Drag(char jamo, string panel)
    {
        string screen = Play.Screen();
        DragTo(Play.Where(screen, "JamoText", jamo.ToString())[0], Play.Where(screen, panel)[0]);
    }

    static string Word()
    {
        return string.Concat(Regex.Matches(Play.Screen(), "text \"Character\\(Clone\\)\" \\([^)]*\\): (.)\n").Select(m => m.Groups[1].Value));
    }

    /// <summary>
    /// Drags each syllable's jamo into its panels, first checking the layout: below the initial for
    /// a horizontal vowel, right of it for a vertical one.
    /// </summary>
    static void BuildWord()
    {
        foreach (char syllable in Word())
        {
            var parts = JamoMatching.getMatchings(syllable);
            string screen = Play.Screen();
            Vector2 initial = Play.Where(screen, "ChoPanel")[0], vowel = Play.Where(screen, "JungPanel")[0];
            switch (parts[1].getShape())
            {
                case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                    // Positions are compared exactly, so the panels must share an x (or a y) with
                    // no rounding. A vowel of any other shape goes unchecked.
                    Assert.True(initial.x == vowel.x && initial.y > vowel.y);
                    break;
                case JamoMatching.SHAPE_MOUM_VERTICAL:
                    Assert.True(initial.y == vowel.y && initial.x < vowel.x);
                    break;
            }
            for (int i = 0; i < parts.Count; i++)
            {
                Drag(parts[i].OriginalJamo, Panels[i]);
            }
        }
    }

    static void DragTo(Vector2 from, Vector2 to)
    {
        Play.Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", from.x, from.y, to.x, to.y));
    }

    [Fact]
    public void WordsBuiltByDraggingScoreAndTheLastWinsShowsPointsAndStarsAndRecordsTheStage()
    {
        TestWorld.StartStage("DragGame", 0, 6);
        Assert.Equal("1/5", Play.Text(Play.Screen(), "Page"));
        string initial = JamoMatching.getMatchings(Word()[0])[0].OriginalJamo.ToString();
        Vector2 panel = Play.Where(Play.Screen(), "ChoPanel")[0];
        // Drops the right initial off the panel's centre by (0.1, 0.05). The asserts then expect
        // it at the panel's exact position, and expect that dragging from the filled panel neither
        // moves it nor plays Wrong.
        DragTo(Play.Where(Play.Screen(), "JamoText", initial)[0], panel + new Vector2(0.1f, 0.05f));
        DragTo(panel, Play.Where(Play.Screen(), "JungPanel")[0]);
        string screen = Play.Screen();
        Assert.Contains(panel, Play.Where(screen, "JamoText", initial));
        Assert.DoesNotContain("sound Wrong", screen);

        BuildWord();
        screen = Play.Screen();
        Assert.Equal("100", Play.Text(screen, "Point"));
        Assert.Equal("2/5", Play.Text(screen, "Page"));
        for (int word = 1; word < 5; word++)
        {
            BuildWord();
        }
        screen = Play.Screen();
        Assert.Equal("Win", Play.Text(screen, "FinishTitleText"));
        // The cast binds before the multiplication, so the seconds left are truncated first: 12.7
        // gives 12 and then 1200 points.
        int timePoint = (int)Host.Find("Timer").GetComponent<TimerScript>().getLastTime() * 100;
        Assert.Equal("500", Play.Text(screen, "NormalPointText"));
        // Five words at 100 each give 500. The 1000 combo points fit combos 1 to 4 worth 100, 200,
        // 300 and 400, the same 100 that lifts the second word to 300 in the combo test.
        Assert.Equal("1000", Play.Text(screen, "ComboPointText"));
        Assert.Equal(timePoint.ToString(), Play.Text(screen, "TimePointText"));
        Assert.Equal((1500 + timePoint).ToString(), Play.Text(screen, "TotalPointText"));
        Assert.Contains("sprite \"Star3\"", screen);
        Assert.Equal("Next", Play.Text(screen, "FinishButton label"));
        UserDataScript user = UserDataScript.getUserData();
        Assert.Equal(3, user.getStar(6));
        Assert.True(user.isStageOpen(0, 7));
        Play.Do("tap FinishButton");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LostGameOpensNothingAndOffersRetryWhileHeartsLastElseNext()
    {
        TestWorld.StartStage("DragGame", 0, 6);
        UserDataScript user = UserDataScript.getUserData();
        Play.Do("wait 181");
        string screen = Play.Screen();
        Assert.Equal("Lose", Play.Text(screen, "FinishTitleText"));
        Assert.Equal("Retry", Play.Text(screen, "FinishButton label"));
        Assert.False(user.isStageCleared(6));
        Assert.False(user.isStageOpen(0, 7));
        Play.Do("tap FinishButton");
        // Retry is expected to load level 8 with one heart fewer than MAX_HEART and the first page
        // shown again.
        Assert.Equal(8, Application.loadedLevel);
        Assert.True(SceneChangeButton.hasRetried);
        Assert.Equal(UserDataScript.MAX_HEART - 1, user.getNumberOfHeart());
        Assert.Equal("1/5", Play.Text(Play.Screen(), "Page"));

        while (user.canPlayGame())
        {
            user.onStartStage();
        }
        Play.Do("wait 181");
        Assert.Equal("Next", Play.Text(Play.Screen(), "FinishButton label"));
        Play.Do("tap FinishButton");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, user.getNumberOfHeart());
    }

    [Fact]
    public void StarsNeedMoreThanEachLine()
    {
        Play.Start("DragGame");
        WordScene1Main game = Host.Find("DragGame").GetComponent<WordScene1Main>();
        MethodInfo getStar = typeof(GameMainScript).GetMethod("getStar", BindingFlags.Instance | BindingFlags.NonPublic);
        // Each limit is exclusive. 1000 gives 0 stars and 1001 gives 1; 2000 still gives 1 and
        // 2001 gives 2; 5000 still gives 2 and 5001 gives 3.
        int[] scores = { 1000, 1001, 2000, 2001, 5000, 5001 };
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, scores.Select(score => (int)getStar.Invoke(game, new object[] { score })));
    }

    [Fact]
    public void ComboStartsAtTheSecondWordAndAWrongJamoGoesBackAndBreaksIt()
    {
        Play.Start("DragGame");
        BuildWord();
        string screen = Play.Screen();
        Assert.Equal("100", Play.Text(screen, "Point"));
        // The first word has no combo yet, so no Digit sprite shows. The second adds 200: 100 for
        // the word and 100 for combo 1.
        Assert.DoesNotContain("\"Digit\"", screen);
        BuildWord();
        screen = Play.Screen();
        Assert.Equal("300", Play.Text(screen, "Point"));
        Assert.Contains("sprite \"Digit\" (0, 2.1): Combo1", screen);

        char answer = JamoMatching.getMatchings(Word()[0])[0].OriginalJamo;
        // Picks a shown initial (U+1100–U+1112) that is not the answer. First throws if every
        // shown initial is the answer.
        Match wrong = Regex.Matches(Play.Screen(), "text \"JamoText\"" + AT + ": ([\u1100-\u1112])\n")
            .First(piece => piece.Groups[3].Value[0] != answer);
        Drag(wrong.Groups[3].Value[0], "ChoPanel");
        screen = Play.Screen();
        // The whole dump line, position included, is still there, so the wrong jamo went back to
        // where it was. The next word then adds only 100, since the combo is broken.
        Assert.Contains(wrong.Value, screen);
        Assert.Contains("sound Wrong", screen);
        BuildWord();
        Assert.Equal("400", Play.Text(Play.Screen(), "Point"));
    }
}
