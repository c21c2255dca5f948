/*
 * Checks the data layer with no scene running: Hangul syllables split into jamo, romanization and
 * spaced separation, CSV parsing, stage lookup in WorldData, and the hearts, stars and unlocks of
 * UserDataScript. xUnit runs the constructor before every test, so each test starts from a reset
 * world and a jamo table freshly loaded from the HangulTable resource.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DataTests
{
    public DataTests()
    {
        TestWorld.Reset();
        JamoMatching.init(UnityEngine.Resources.Load<UnityEngine.TextAsset>("HangulTable"));
    }

    static string Originals(char syllable)
    {
        return string.Concat(JamoMatching.getMatchings(syllable).Select(m => m.OriginalJamo));
    }

    [Fact]
    public void SyllablesGiveTheirPartsAndOnlyHangulSplits()
    {
        Assert.Equal(2, JamoMatching.getMatchings('가').Count);
        // Index 1 is the vowel part: the compound vowel of '과' is matched as two simple vowels,
        // U+1169 then U+1161, and index 2, the final of '닭', as U+11AF then U+11A8.
        JamoMatching doubleVowel = JamoMatching.getMatchings('과')[1];
        Assert.Equal("\u1169\u1161", doubleVowel.MatchingJamos);
        JamoMatching doubleFinal = JamoMatching.getMatchings('닭')[2];
        Assert.Equal("\u11AF\u11A8", doubleFinal.MatchingJamos);
        // A Latin letter gives null, not an empty list. Compatibility jamo such as 'ㄱ' (U+3131)
        // map to the conjoining initial U+1100, and conjoining vowels and finals give themselves.
        // U+1113 lies outside the modern initials U+1100–U+1112 and gives null.
        Assert.Null(JamoMatching.getMatchings('a'));
        Assert.Equal("\u1100", Originals('ㄱ'));
        Assert.Equal("\u1161", Originals('\u1161'));
        Assert.Equal("\u11A8", Originals('\u11A8'));
        Assert.Null(JamoMatching.getMatchings('\u1113'));
    }

    [Fact]
    public void EverySyllableReachesItsOwnLetters()
    {
        // Compares all 11,172 precomposed syllables, U+AC00 to U+D7A3, with their Unicode NFD
        // decomposition.
        for (char syllable = '가'; syllable <= '힣'; syllable++)
        {
            string decomposed = syllable.ToString().Normalize(System.Text.NormalizationForm.FormD);
            Assert.Equal(decomposed, Originals(syllable));
        }
    }

    [Fact]
    public void WordsGiveTheirPronunciationAndSeparation()
    {
        Assert.Equal("han guk", JamoMatching.getPronunciation("한국"));
        Assert.Equal("a i", JamoMatching.getPronunciation("아이"));
        // Separation joins characters with single spaces and keeps an input space as a character.
        // So '한 1' gives the jamo of 한, a separator, the space itself, a separator and '1', which
        // makes three spaces in a row.
        Assert.Equal("\u1112\u1161\u11AB \u1100\u116E\u11A8", JamoMatching.getSeperation("한국"));
        Assert.Equal("\u1112\u1161\u11AB   1", JamoMatching.getSeperation("한 1"));
        Assert.Equal('아', JamoMatching.getIeungPlusMoumNormalized('ㅏ'));
    }

    [Fact]
    public void PartsGiveTheirShapes()
    {
        Assert.Equal(JamoMatching.SHAPE_JAUM, JamoMatching.getJamoShape('\u1100'));
        Assert.Equal(JamoMatching.SHAPE_MOUM_VERTICAL, JamoMatching.getJamoShape('\u1161'));
        Assert.Equal(JamoMatching.SHAPE_MOUM_HORIZONTAL, JamoMatching.getJamoShape('\u1169'));
        Assert.Equal(JamoMatching.SHAPE_MOUM_VH, JamoMatching.getJamoShape('\u116A'));
    }

    [Fact]
    public void CsvKeepsQuotedCommasAndQuotes()
    {
        List<string[]> rows = CSVReader.SplitCsvToList("a,\"b,c\",\"say \"\"hi\"\"\"\n\nx\n");
        Assert.Equal(2, rows.Count);
        Assert.Equal(new[] { "a", "b,c", "say \"hi\"" }, rows[0]);
        // The grid is indexed [column, row]. grid[0, 1] is the first cell of the second line, a
        // cell the line lacks reads as "", and the row bound is 2, one slot beyond the two lines.
        string[,] grid = CSVReader.SplitCsvGrid("a,b\nc\n");
        Assert.Equal("c", grid[0, 1]);
        Assert.Equal("", grid[1, 1]);
        Assert.Equal(2, grid.GetUpperBound(1));
    }

    [Fact]
    public void TriedSceneGetsTheFirstStageOfItsType()
    {
        // With no stage chosen, asking for the vowel type picks map 0's vowel stage and records it
        // as stage 2 of the map. Stage.DEFAULT then gives that same stage.
        WorldData worldData = WorldData.getInstance();
        Stage vowels = worldData.getCurrentStageForType(Stage.TYPE_MOUM);
        Assert.Equal("모음", vowels.StageTitle);
        Assert.Equal(2, worldData.CurrentStageNumberInGameMap);
        Assert.Equal("ㅏ", vowels.Studies[0].getKorean());
        Assert.Equal(2, worldData.getCurrentKoreanStudyStageNumber());

        Assert.Equal(vowels, worldData.getCurrentStageForType(Stage.DEFAULT));
        worldData.setCurrentStage(6);
        Assert.True(worldData.getCurrentStageForType(Stage.TYPE_JAUM).isGame());
    }

    [Fact]
    public void RealRunKeepsTheChosenStage()
    {
        WorldData worldData = WorldData.getInstance();
        worldData.setCorrectPlay();
        worldData.setCurrentGameMap(1);
        worldData.setCurrentStage(1);
        Stage stage = worldData.getCurrentStageForType(Stage.TYPE_JAUM);
        Assert.Equal("과일 게임", stage.StageTitle);
        Assert.Equal(1, worldData.getCurrentGameMap().GameMapId);
        // The stage index counts over all maps, so it is 9 rather than the stage's number 1 within
        // map 1.
        Assert.Equal(9, worldData.getStageIndex(stage));
        Assert.Equal(48, worldData.getDailyStages().Count);

        Study apple = stage.Studies[0];
        Assert.Equal(new List<string> { "사과", "apple" }, apple.getWords());
        Assert.Equal(apple, worldData.GameMaps[1].Stages[0].Studies[0]);
        Assert.Equal(worldData.getStudyIndex(apple), worldData.getStudyIndex(worldData.GameMaps[1].Stages[0].Studies[0]));
        Assert.Contains(apple, worldData.getRankStudies(0, 1));
        Assert.DoesNotContain(apple, worldData.getRankStudies(2, 3));
    }

    [Fact]
    public void HeartsRunOutAndAreRefusedAtZero()
    {
        UserDataScript user = UserDataScript.getUserData();
        for (int i = 0; i < UserDataScript.MAX_HEART; i++)
        {
            Assert.True(user.canPlayGame());
            user.onStartStage();
        }
        Assert.False(user.canPlayGame());
        user.onStartStage();
        Assert.Equal(0, user.getNumberOfHeart());
    }

    [Fact]
    public void ClearedGameStageKeepsBestStarsAndOpensTheNext()
    {
        UserDataScript user = UserDataScript.getUserData();
        Assert.True(user.isStageOpen(0, 0));
        Assert.False(user.isStageOpen(0, 7));
        Assert.False(user.isGameMapOpen(1));

        // A run with false as the fourth argument leaves stage 7 closed, and one with true opens
        // it. The later run, passing 1 as the last argument, leaves 2 stars, the better of the
        // two.
        user.onFinishGameStage("글자 게임", 0, 6, false, 40, false, 2, 200, 6, 0);
        Assert.False(user.isStageOpen(0, 7));
        user.onFinishGameStage("글자 게임", 0, 6, true, 40, false, 5, 2500, 6, 2);
        user.onFinishGameStage("글자 게임", 0, 6, true, 50, true, 5, 1500, 6, 1);
        Assert.True(user.isStageOpen(0, 7));
        Assert.Equal(2, user.getStar(6));

        user.onFinishGameStage("글자 게임", 0, 7, true, 30, false, 5, 1200, 7, 1);
        Assert.True(user.isGameMapOpen(1));
    }
}
