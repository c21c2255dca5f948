/*
 * Plays the word-and-picture match game, scene 7, from what the screen shows. Card lines give each
 * card's kind, position and content, and a word's picture sprite is found through its study's
 * index in the daily stages. MatchRound reads the cards while they are face up, waits, then taps
 * word and picture pairs; MatchEveryPair repeats rounds until no word card is shown. The tests
 * cover a normal win's points, ranked scoring and its board entry, a wrong pair, the rank
 * difficulty multiplier, and packing score, badge and country into one board number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MatchGameTests
{
    /// <summary>
    /// Group 1 is the card kind, groups 2 and 3 the printed coordinates, and group 4 the word or
    /// the picture's sprite name.
    /// </summary>
    static readonly Regex Card = new Regex(@"""(Word|Picture)"" \((\S+), (\S+)\): (\S+)");

    static string At(Match card)
    {
        // Kept as the printed text, so "tap " followed by it hits exactly that spot.
        return card.Groups[2].Value + " " + card.Groups[3].Value;
    }

    static string PictureOf(string korean)
    {
        WorldData data = WorldData.getInstance();
        // Takes the first study with that Korean word across all daily stages; First throws if
        // there is none. Its one-based index names the sprite, so index 0 gives "WordPictures/1".
        Study study = data.getDailyStages().SelectMany(stage => stage.Studies).First(s => s.getKorean() == korean);
        return "WordPictures/" + (data.getStudyIndex(study) + 1);
    }

    /// <summary>
    /// Reads the round while its cards are face up, waits for them to turn down, then taps the
    /// first words each followed by its picture. False when no round is shown.
    /// </summary>
    static bool MatchRound(int pairs)
    {
        List<Match> cards = Card.Matches(Play.Screen()).ToList();
        // Keyed by sprite name; ToDictionary throws if a picture is shown twice.
        Dictionary<string, string> pictures = cards.Where(c => c.Groups[1].Value == "Picture").ToDictionary(c => c.Groups[4].Value, At);
        List<Match> words = cards.Where(c => c.Groups[1].Value == "Word").ToList();
        // The cards are read before this wait because the screen lists them only while they are
        // face up.
        Play.Do("wait 3");
        // Take(pairs) lets a test match only some pairs, and int.MaxValue matches them all. Each
        // word is tapped, then its picture, with a second for the pair to resolve.
        foreach (Match word in words.Take(pairs))
        {
            Play.Do("tap " + At(word), "tap " + pictures[PictureOf(word.Groups[4].Value)], "wait 1");
        }
        // True when the round showed any word card, even if fewer pairs were tapped.
        return words.Count > 0;
    }

    static void MatchEveryPair()
    {
        // Stops on the first screen with no word cards, such as the finish screen; 1.5 s between
        // rounds lets the next one deal.
        while (MatchRound(int.MaxValue))
        {
            Play.Do("wait 1.5");
        }
    }

    static void StartRanked(int lastMap, string leaderboard)
    {
        // The rank range and board are set before scene 7 loads directly; the short wait lets the
        // scene start.
        GameMainScript.setRankGame(0, lastMap);
        GameMainScript.setCurrentLeaderboard(leaderboard);
        Application.LoadLevel(7);
        Play.Do("wait 0.1");
    }

    [Fact]
    public void MatchingEveryWordWithItsPictureWinsTheStage()
    {
        Play.Start("MainMenu");
        WorldData.getInstance().setCurrentGameMap(1);
        WorldData.getInstance().setCurrentStage(1);
        Application.LoadLevel(7);
        Play.Do("wait 0.1");

        MatchEveryPair();

        string screen = Play.Screen();
        Assert.Equal("Win", Play.Text(screen, "FinishTitleText"));
        Assert.Equal("500", Play.Text(screen, "NormalPointText"));
        Assert.Equal("1000", Play.Text(screen, "ComboPointText"));
    }

    [Fact]
    public void ARankedRunScoresWithoutTimeBonusOnTheBoardAndReturnsToTheChallenge()
    {
        Play.Start("MainMenu");
        StartRanked(1, "rank_6");

        MatchEveryPair();

        string screen = Play.Screen();
        // The total is normal plus combo, 2700 + 35100 = 37800, times the x 1 difficulty.
        Assert.Equal("2700", Play.Text(screen, "RankNormalText"));
        Assert.Equal("35100", Play.Text(screen, "RankComboText"));
        Assert.Equal("x 1", Play.Text(screen, "RankDifficultyText"));
        Assert.Equal("37800", Play.Text(screen, "RankTotalText"));
        long onBoard = 0;
        // Reads the board back and unpacks the stored number, so the check is on the packed score
        // and not on the shown text.
        Social.LoadScores("rank_6", scores => onBoard = new JALVETRAScore(scores[0].value, scores[0].rank).Score);
        Assert.Equal(37800, onBoard);
        // A ranked run marks no daily stage cleared.
        Assert.DoesNotContain(WorldData.getInstance().getDailyStages(), stage => UserDataScript.getUserData().isStageCleared(stage.StageId));
        Play.Do("wait 70");
        // After the run, one heart is gone from the maximum.
        Assert.Equal(UserDataScript.MAX_HEART - 1, UserDataScript.getUserData().getNumberOfHeart());
        Assert.DoesNotContain("sound Lose", Play.Screen());
        Play.Do("tap RankButton", "tap Board MatchGame 1");
        Assert.Equal(9, Application.loadedLevel);
        Assert.Equal("37800", Play.Text(Play.Screen(), "Score1"));
    }

    [Fact]
    public void AWrongPairTurnsBackAndItsCardsStayInPlay()
    {
        Play.Start("MatchGame");
        List<Match> cards = Card.Matches(Play.Screen()).ToList();
        Match word = cards.First(c => c.Groups[1].Value == "Word");
        Match wrong = cards.First(c => c.Groups[1].Value == "Picture" && c.Groups[4].Value != PictureOf(word.Groups[4].Value));
        Match right = cards.First(c => c.Groups[4].Value == PictureOf(word.Groups[4].Value));

        Play.Do("wait 3", "tap " + At(word), "tap " + At(wrong), "wait 1");
        string screen = Play.Screen();
        Assert.Empty(Card.Matches(screen));
        Assert.Contains("sound Wrong", screen);
        Assert.Equal("0", Play.Text(screen, "Point"));

        Play.Do("tap " + At(word), "tap " + At(right), "wait 1");
        Assert.Equal("100", Play.Text(Play.Screen(), "Point"));
    }

    [Fact]
    public void RankDifficultyMultipliesByTheLastStageOfTheRange()
    {
        Play.Start("MainMenu");
        // Each entry is {last map, multiplier}: 1 gives 1, 3 gives 2, 5 gives 3 and 4 gives 1. One
        // pair scores 100, so map 5 totals 300; waiting 61 s ends the run.
        foreach (int[] lastMapAndMultiplier in new[] { new[] { 1, 1 }, new[] { 3, 2 }, new[] { 5, 3 }, new[] { 4, 1 } })
        {
            StartRanked(lastMapAndMultiplier[0], "rank_test");
            MatchRound(1);
            Play.Do("wait 61");

            string screen = Play.Screen();
            Assert.Equal("x " + lastMapAndMultiplier[1], Play.Text(screen, "RankDifficultyText"));
            Assert.Equal((100 * lastMapAndMultiplier[1]).ToString(), Play.Text(screen, "RankTotalText"));
        }
    }

    [Fact]
    public void LeaderboardNumbersCarryScoreBadgeAndCountry()
    {
        long number = new JALVETRAScore(37800, 53, 412, JALVETRAScore.RANK_NULL_FOR_UPLOAD).getLeaderboardScore();
        // Reads in digit order as 37800, 53, 412 and four zeros.
        Assert.Equal(37800534120000, number);

        // Unpacking gives the three parts back; Rank comes from the second argument.
        JALVETRAScore read = new JALVETRAScore(number, 2);
        Assert.Equal(37800, read.Score);
        Assert.Equal(53, read.BadgeNumber);
        Assert.Equal(412, read.CountryNumber);
        Assert.Equal(2, read.Rank);
    }
}
