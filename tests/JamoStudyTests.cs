/*
 * Drives the JamoStudy scene. Lesson pages show up to five letter buttons, LessonNext moves letter
 * by letter, and once every letter has been heard the Writing button opens tracing. Tracing uses
 * raw presses, moves and releases through the shown stroke's dots, and Filled reads the progress
 * bar from the dump. The tests cover pages, sounds and texts of three lessons, stroke order, early
 * lifting, the stage clear and the way back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JamoStudyTests
{
    static string Texts(string screen, string name = "LetterButtonText")
    {
        return string.Concat(Play.Shown(screen, name, true));
    }

    static void TapLetter(string letter)
    {
        Vector2 point = Play.Where(Play.Screen(), "LetterButtonText", letter)[0];
        Play.Do("tap " + point.x.ToString(CultureInfo.InvariantCulture) + " " + point.y.ToString(CultureInfo.InvariantCulture));
    }

    static float Filled()
    {
        string screen = Play.Screen();
        // The third number of the FullBar line is taken as the filled amount. If no such line is
        // shown, the empty group makes float.Parse throw.
        return float.Parse(Regex.Match(screen, "bar \\(\\S+, \\S+, (\\S+), \\S+\\): FullBar").Groups[1].Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Hears every letter with Next, then opens the tracing.
    /// </summary>
    static void OpenTracing()
    {
        // Loops until the Writing button shows a label; if it never does, this never ends.
        while (Play.Text(Play.Screen(), "Writing label") == null)
        {
            Play.Do("tap LessonNext");
        }
        Play.Do("tap Writing");
    }

    /// <summary>
    /// The dots of the stroke to trace, as shown.
    /// </summary>
    static List<Vector2> Dots()
    {
        return Play.Where(Play.Screen(), "Dot");
    }

    /// <summary>
    /// Drags through the dots of the stroke shown, in steps of at most 0.2, and lifts.
    /// </summary>
    static void Trace(bool backwards = false)
    {
        List<Vector2> dots = Dots();
        if (backwards)
        {
            dots.Reverse();
        }
        Host.Press(dots[0]);
        for (int i = 1; i < dots.Count; i++)
        {
            // A segment 0.5 long needs ceil(2.5) = 3 steps of about 0.167, the last landing on the
            // dot. Two equal dots need 0 steps and no move.
            int steps = (int)Math.Ceiling((dots[i] - dots[i - 1]).magnitude / 0.2f);
            for (int step = 1; step <= steps; step++)
            {
                Host.Move(dots[i - 1] + (dots[i] - dots[i - 1]) * ((float)step / steps));
            }
        }
        Host.Release(dots[dots.Count - 1]);
        Host.Run(0.1f);
    }

    static void TraceLetter()
    {
        while (Dots().Count > 0)
        {
            Trace();
        }
    }

    [Fact]
    public void ConsonantLessonPagesItsLettersAndOpensWritingOnceAllAreHeard()
    {
        TestWorld.StartStage("JamoStudy", 0, 0);
        string screen = Play.Screen();
        Assert.Equal("자음", Play.Text(screen, "LessonTitle"));
        Assert.Equal("ㄱㄴㄷㄹㅁ", Texts(screen));
        Assert.Equal("ㄱ", Play.Text(screen, "CurrentLetterText"));
        Assert.Equal("[g]", Play.Text(screen, "PronunciationText"));
        Assert.Null(Play.Text(screen, "LetterPartsText"));
        // The trailing \n makes the match exact, so Audio/Studies/10 or 11 would not count as 1.
        Assert.Contains("sound Audio/Studies/1\n", screen);

        TapLetter("ㄷ");
        // ㄷ is the third letter. Three Nexts pass ㄹ and ㅁ and reach ㅂ, the first on page 2 and the
        // sixth overall, hence Audio/Studies/6.
        Play.Do("tap LessonNext", "tap LessonNext", "tap LessonNext");
        screen = Play.Screen();
        Assert.Equal("ㅂㅅ", Texts(screen));
        Assert.Equal("ㅂ", Play.Text(screen, "CurrentLetterText"));
        Assert.Equal("[b]", Play.Text(screen, "PronunciationText"));
        Assert.Contains("sound Audio/Studies/6\n", screen);

        // From ㅂ, two Nexts hear ㅅ and wrap to ㄱ on page 1. ㄴ is then the one letter not yet
        // heard, so Writing stays hidden until ㄴ is tapped, and tracing starts at ㄱ as 1/7.
        Play.Do("tap LessonNext", "tap LessonNext");
        Assert.Equal("ㄱㄴㄷㄹㅁ", Texts(Play.Screen()));
        Assert.Null(Play.Text(Play.Screen(), "Writing label"));
        TapLetter("ㄴ");
        Play.Do("tap Writing");
        screen = Play.Screen();
        Assert.Equal("ㄱ", Play.Text(screen, "Jamo ㄱ"));
        Assert.Equal("1/7", Play.Text(screen, "PageNumber"));
        Assert.Null(Play.Text(screen, "LessonTitle"));
    }

    [Fact]
    public void ThirdPageLettersSitWhereTheFirstPageOnesDo()
    {
        // With stage 1's letters added after stage 0's, there are 14 letters, five to a page. Ten
        // Nexts from ㄱ reach the eleventh letter, the first on page 3.
        TestWorld.StartStage("JamoStudy", 0, 0, stages => stages[0].Studies.AddRange(stages[1].Studies));
        List<Vector2> firstPage = Play.Where(Play.Screen(), "LetterButtonText");
        Play.Do(Enumerable.Repeat("tap LessonNext", 10).ToArray());
        Assert.Equal("ㅋㅌㅍㅎ", Texts(Play.Screen()));
        Assert.Equal(firstPage.Take(4), Play.Where(Play.Screen(), "LetterButtonText"));
    }

    [Fact]
    public void VowelLessonTriedByNameShowsPartsAndPronunciation()
    {
        Play.Start("JamoStudy");
        TapLetter("ㅓ");
        string screen = Play.Screen();
        Assert.Equal("모음", Play.Text(screen, "LessonTitle"));
        Assert.Equal("ㅏㅑㅓㅕㅗ", Texts(screen));
        Assert.Equal("ㅓ", Play.Text(screen, "CurrentLetterText"));
        Assert.Equal("\u110B\u1165", Play.Text(screen, "LetterPartsText"));
        Assert.Equal("[eo]", Play.Text(screen, "PronunciationText"));
        // 17 fits numbering the letters from 1 across stages: the 14 consonants of stages 0 and 1,
        // then ㅏ, ㅑ and ㅓ.
        Assert.Contains("sound Audio/Studies/17\n", screen);
    }

    [Fact]
    public void PatchimLessonTeachesTheNextStageWordsAndTracesItsConsonants()
    {
        TestWorld.StartStage("JamoStudy", 0, 4);
        string screen = Play.Screen();
        Assert.Equal("받침", Play.Text(screen, "LessonTitle"));
        Assert.Equal("책눈말밤밥", Texts(screen));
        Assert.Equal("\u110E\u1162\u11A8", Play.Text(screen, "LetterPartsText"));
        Assert.Equal("[chaek]", Play.Text(screen, "PronunciationText"));
        Assert.Contains("sound Audio/Studies/25\n", screen);
        // The row lists six consonants, matching the 1/6 pages of tracing below, with ㄹ third as
        // the last assert expects.
        Assert.Equal("ㄱㄴㄹㅁㅂㅇ", Texts(screen, "LetterRowBoxText"));
        Assert.Equal("JaumBox", Play.Shown(screen, "LetterRowBoxImage")[0]);
        Assert.NotNull(Play.Text(screen, "LectureText5"));
        Host.Find("Lectures").GetComponent<LectureHolderScript>().setCurrentLecture(0);
        Assert.NotNull(Play.Text(Play.Screen(), "LectureText1"));
        Assert.Null(Play.Text(Play.Screen(), "LectureText5"));

        OpenTracing();
        Assert.Equal("1/6", Play.Text(Play.Screen(), "PageNumber"));
        TraceLetter();
        Play.Do("tap WritingNext");
        TraceLetter();
        Play.Do("tap WritingNext");
        Assert.Equal("ㄹ", Play.Text(Play.Screen(), "Jamo ㄹ"));
    }

    [Fact]
    public void TracingEatsTheStrokesInOrderAndShowsNextWhenTheLetterIsDone()
    {
        Play.Start("JamoStudy");
        OpenTracing();
        Assert.Equal("ㅏ", Play.Text(Play.Screen(), "Jamo ㅏ"));
        int strokeDots = Dots().Count;
        // A stroke traced backwards is not taken: its dots stay and the bar stays at 0.
        Trace(true);
        Assert.Equal(strokeDots, Dots().Count);
        Assert.Equal(0, Filled());
        Trace();
        float firstStroke = Filled();
        Assert.True(firstStroke > 0);
        Assert.Null(Play.Text(Play.Screen(), "WritingNext label"));

        // ㅏ is traced in two strokes. The second fills the bar further, plays Strawberry and
        // leaves no dots.
        Trace();
        string screen = Play.Screen();
        Assert.True(Filled() > firstStroke);
        Assert.Contains("sound Strawberry\n", screen);
        Assert.Empty(Dots());
        Play.Do("tap WritingNext");
        Assert.Equal("ㅑ", Play.Text(Play.Screen(), "Jamo ㅑ"));
        Assert.Equal("2/5", Play.Text(Play.Screen(), "PageNumber"));
    }

    [Fact]
    public void LiftingEarlyPutsTheStrokeBack()
    {
        Play.Start("JamoStudy");
        OpenTracing();
        Trace();
        float firstStroke = Filled();
        List<Vector2> dots = Dots();
        // Pressing the second stroke's first dot is expected to take that dot at once, leaving one
        // dot and raising the bar. Releasing there without moving then restores both dots and the
        // first stroke's fill.
        Host.Press(dots[0]);
        Host.Run(0.1f);
        Assert.Single(Dots());
        Assert.True(Filled() > firstStroke);

        Host.Release(dots[0]);
        Host.Run(0.1f);
        Assert.Equal(2, Dots().Count);
        Assert.Equal(firstStroke, Filled());
    }

    [Fact]
    public void LastLetterClearsTheStageAndOpensTheNext()
    {
        TestWorld.StartStage("JamoStudy", 0, 2);
        OpenTracing();
        // Stage 2 holds five letters. Four are traced and passed with WritingNext, and tracing the
        // fifth clears the stage, opening stage 3 but not stage 4.
        for (int letter = 1; letter < 5; letter++)
        {
            TraceLetter();
            Play.Do("tap WritingNext");
        }
        Assert.Null(Play.Text(Play.Screen(), "FinishTitleText"));
        Assert.False(UserDataScript.getUserData().isStageOpen(0, 3));
        TraceLetter();
        Assert.Equal("Clear", Play.Text(Play.Screen(), "FinishTitleText"));
        Assert.True(UserDataScript.getUserData().isStageOpen(0, 3));
        Assert.False(UserDataScript.getUserData().isStageOpen(0, 4));

        Play.Do("tap FinishButton");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PreviousFromTheFirstLetterGoesBackToListenAndRepeat()
    {
        Play.Start("JamoStudy");
        OpenTracing();
        // Previous from the first letter leaves tracing for the repeat page listing the lesson's
        // letters. GoWriting returns to the first page, 1/5.
        Play.Do("tap WritingPrevious");
        string screen = Play.Screen();
        Assert.Null(Play.Text(screen, "Jamo ㅏ"));
        Assert.Equal("모음", Play.Text(screen, "RepeatTitle"));
        Assert.Equal("ㅏㅑㅓㅕㅗ", Texts(screen, "RepeatLetterText"));

        Play.Do("tap GoWriting");
        Assert.Equal("1/5", Play.Text(Play.Screen(), "PageNumber"));
    }
}
