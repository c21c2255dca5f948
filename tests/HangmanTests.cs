/*
 * Plays the Hangman scene by reading the English word the screen speaks, finding its Korean in the
 * study data and tapping keys named after jamo. Parts splits the word as the boxes show it, and
 * Keys orders its distinct parts, so Guess taps each needed key once. The tests check scoring, the
 * next word, revealed boxes, balloons burst by wrong keys and the grey keyboard after a wrong key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HangmanTests
{
    // Finals that no game word of the maps ends with.
    const string UNUSED_KEYS = "\u11AE\u11BD\u11BF\u11C0\u11C1";

    static string[] Texts(string screen, string name)
    {
        return Play.Shown(screen, name, true).ToArray();
    }

    /// <summary>
    /// The Korean of the English word the player says.
    /// </summary>
    static string Word()
    {
        string english = Texts(Play.Screen(), "SpeechText").Single();
        // Searches the studies of ranks 0 to 99. First throws if none has that English.
        return WorldData.getInstance().getRankStudies(0, 99).First(study => study.getEnglish() == english).getKorean();
    }

    /// <summary>
    /// The parts the word's boxes show, in order.
    /// </summary>
    static string[] Parts(string word)
    {
        // MatchingJamos splits compound vowels and finals, so the final of '닭' gives two boxes and
        // two keys, U+11AF then U+11A8.
        return word.SelectMany(syllable => JamoMatching.getMatchings(syllable)).SelectMany(matching => matching.MatchingJamos)
            .Select(part => part.ToString()).ToArray();
    }

    /// <summary>
    /// The keys of the word, each once, the most repeated first.
    /// </summary>
    static string[] Keys(string word)
    {
        // OrderByDescending is stable, so parts repeated equally often keep their order of first
        // appearance.
        return Parts(word).GroupBy(part => part).OrderByDescending(group => group.Count()).Select(group => group.Key).ToArray();
    }

    static void Guess(string word)
    {
        Play.Do(Keys(word).Select(key => "tap " + key).ToArray());
    }

    [Fact]
    public void GuessedWordScoresAndTheNextFollows()
    {
        TestWorld.StartStage("Hangman", 1, 1);
        string word = Word();
        Guess(word);
        Assert.Equal("100", Texts(Play.Screen(), "Point").Single());
        Assert.Empty(Texts(Play.Screen(), Keys(word)[0] + " label"));
        Play.Do("wait 1");
        Assert.NotEqual(word, Word());
        string screen = Play.Screen();
        Assert.Empty(Texts(screen, "JamoBoxText"));
        Assert.All(Keys(word), key => Assert.Single(Texts(screen, key + " label")));
    }

    [Fact]
    public void FewerThanFiveWordsAreWonOnceAllAreGuessed()
    {
        // RemoveRange(2, 3) drops the third to fifth words of stages[1], so the second guess
        // finishes the stage.
        TestWorld.StartStage("Hangman", 1, 1, stages => stages[1].Studies.RemoveRange(2, 3));
        Guess(Word());
        Play.Do("wait 1");
        Guess(Word());
        Assert.Equal("Win", Texts(Play.Screen(), "FinishTitleText").Single());
    }

    [Fact]
    public void RightKeyRevealsEveryBoxWithItsJamo()
    {
        TestWorld.StartStage("Hangman", 1, 1);
        string word = Word();
        // Moves on until a word repeats some part. Its first key then fills every box with that
        // part, for example two box texts for a part that appears twice.
        while (Parts(word).Length == Keys(word).Length)
        {
            Guess(word);
            Play.Do("wait 1");
            word = Word();
        }
        string key = Keys(word)[0];
        Play.Do("tap " + key);
        Assert.Equal(Parts(word).Where(part => part == key), Texts(Play.Screen(), "JamoBoxText"));
    }

    [Fact]
    public void WrongKeyBurstsABalloonAndFiveLose()
    {
        TestWorld.StartStage("Hangman", 1, 1);
        // The first wrong key bursts one balloon (Baloons4 shown) without ending the game. The
        // four keys after it make five wrong keys, and the game is lost.
        string[] wrongKeys = UNUSED_KEYS.Select(part => part.ToString()).ToArray();
        Play.Do("wait 1", "tap " + wrongKeys[0]);
        string screen = Play.Screen();
        Assert.Contains("sprite \"PlayerImage\" (0, 0.3)", screen);
        Assert.Contains("sprite \"Baloon\" (0, 1.3): Baloons4", screen);
        Assert.Contains("sound BaloonBoom", screen);
        Assert.Empty(Texts(screen, "FinishTitleText"));

        Play.Do(wrongKeys.Skip(1).Select(key => "tap " + key).ToArray());
        screen = Play.Screen();
        Assert.Equal("Lose", Texts(screen, "FinishTitleText").Single());
        Assert.Equal("Retry", Texts(screen, "FinishButton label").Single());
        Assert.Contains("sound Fall", screen);
    }

    [Fact]
    public void RankedWrongKeyGreysTheKeyboardForAMoment()
    {
        Play.Start("Hangman");
        string key = Keys(Word())[0];
        // Taps a wrong key and then at once the right one. The right tap is expected to reveal
        // nothing, and Baloons5 stays shown, where the staged run showed Baloons4 after a wrong
        // key.
        Play.Do("wait 1", "tap " + UNUSED_KEYS[0]);
        Color grey = Host.Find(key + " image").GetComponent<SpriteRenderer>().color;
        Play.Do("tap " + key);
        string screen = Play.Screen();
        Assert.Equal(Color.gray.r, grey.r);
        Assert.Empty(Texts(screen, "JamoBoxText"));
        Assert.Contains(": Baloons5", screen);

        // After a second the keys are white again, and the same key reveals its boxes.
        Play.Do("wait 1", "tap " + key);
        Assert.Equal(Color.white.r, Host.Find(UNUSED_KEYS[1] + " image").GetComponent<SpriteRenderer>().color.r);
        Assert.Contains(key, Texts(Play.Screen(), "JamoBoxText"));
    }
}
