/*
 * Checks the challenge, main and menus scenes: starting ranked games from the challenge screen,
 * showing and switching leaderboards, today's lesson, panel switching, badges, and the submenus
 * and pet screen. Screens are read by object name, and Count tallies how many lines end in a given
 * shown value. Scores reach the boards through reportScore on a controller added to a fresh
 * object, and GameMainScript's private static rank settings are read by reflection.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// What the screen shows on the named object, or null when it is not shown.
    /// </summary>
    static string Shown(string screen, string name)
    {
        // FirstOrDefault gives null when the name is absent, which lets tests assert with
        // Assert.Null that a panel is hidden.
        return Play.Shown(screen, name).FirstOrDefault();
    }

    static int Count(string screen, string shown)
    {
        // Counts only whole shown values: the newline after the escaped ": value" keeps "Board"
        // from counting "BoardGray" lines, and escaping keeps regex characters literal.
        return Regex.Matches(screen, Regex.Escape(": " + shown) + "\n").Count;
    }

    /// <summary>
    /// A finished ranked run's report, as GameMainScript sends it.
    /// </summary>
    static void Report(long score, int badge, int country, string leaderboardId)
    {
        new GameObject("Game").AddComponent<JALVETRALeaderboardController>().reportScore(score, badge, country, leaderboardId);
    }

    static object RankSetting(string name)
    {
        // Reads a private static field of GameMainScript; if no such field exists, GetField gives
        // null and GetValue then throws.
        return typeof(GameMainScript).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }

    [Fact]
    public void RankGameButtonStartsThatGameRanked()
    {
        Play.Start("Challenge");
        WorldData.getInstance().setCorrectPlay();
        Play.Do("tap Play MatchGame 2");
        Assert.Equal(7, Application.loadedLevel);
        Assert.True(GameMainScript.IsRank);
        // The "MatchGame 2" button sets rank_7 as the board and 3 as rankFinishes.
        Assert.Equal("rank_7", RankSetting("currentLeaderboardId"));
        Assert.Equal(3, RankSetting("rankFinishes"));
    }

    [Fact]
    public void LeaderboardButtonShowsItsBoardAndCloseHidesIt()
    {
        Play.Start("Challenge");
        Report(1600, 2, 7, "rank_7");
        Assert.Null(Shown(Play.Screen(), "LeaderboardTitle"));
        string board = Play.Do("tap Board MatchGame 2", "show");
        // The run was reported with badge 2 and is shown as level 3 with sprite Badge3; only one
        // entry is on the board.
        Assert.Equal("1", Shown(board, "Ranking1"));
        Assert.Equal("1600", Shown(board, "Score1"));
        Assert.Equal("3", Shown(board, "Level1"));
        Assert.Equal("Badge3", Shown(board, "Icon1"));
        Assert.Null(Shown(board, "Ranking2"));
        Assert.Null(Shown(Play.Do("tap LeaderboardClose", "show"), "Score1"));
    }

    [Fact]
    public void AnotherBoardButtonSwitchesTheBoardAndTheGrey()
    {
        Play.Start("Challenge");
        Report(500, 0, 0, "rank_0");
        Play.Do("tap Board Hangman 1");
        string board = Play.Do("tap Board DragGame 3", "show");
        Assert.Null(Shown(board, "Score1"));
        // Once DragGame 3 is opened, 11 objects show BoardGray, Hangman 1's button among them,
        // while DragGame 3's shows Board. The rank_0 score does not appear on this board.
        Assert.Equal(11, Count(board, "BoardGray"));
        Assert.Equal("BoardGray", Shown(board, "Board Hangman 1 image"));
        Assert.Equal("Board", Shown(board, "Board DragGame 3 image"));
    }

    [Fact]
    public void MainShowsTodaysLesson()
    {
        Play.Start("Main");
        // Today's lesson is the daily stage at the count of days since a fixed first day, modulo
        // 48, so day 100 gives index 4.
        int daysSinceFirstDay = (int)(System.DateTime.Today - new System.DateTime(2016, 1, 1)).TotalDays;
        Stage lesson = WorldData.getInstance().getDailyStages()[daysSinceFirstDay % 48];
        string screen = Play.Screen();
        Assert.Equal(lesson.StageTitle, Shown(screen, "ChapterTitle"));
        Assert.Equal(lesson.EnglishScript, Shown(screen, "ChapterScript"));
    }

    [Fact]
    public void PanelButtonsSwitchMainDailyLessonAndStudy()
    {
        Play.Start("Main");
        string daily = Play.Do("tap DailyLesson", "show");
        Assert.NotNull(Shown(daily, "DailyLessonTitle"));
        // Each panel button shows its own panel and hides the others.
        Assert.Null(Shown(daily, "ChapterTitle"));
        string study = Play.Do("tap Study", "show");
        Assert.Equal("Lv. 1", Shown(study, "BadgeLevel"));
        Assert.Null(Shown(study, "DailyLessonTitle"));
        string main = Play.Do("tap Main", "show");
        Assert.NotNull(Shown(main, "ChapterTitle"));
        Assert.Null(Shown(main, "BadgeLevel"));
    }

    [Fact]
    public void LeaderboardButtonGoesToTheChallengeAndBackLeadsToTheMainMenu()
    {
        Play.Start("Main");
        Play.Do("tap Leaderboard");
        Assert.Equal(9, Application.loadedLevel);
        Play.Do("tap Back");
        // Back from the challenge goes to scene 10; the main menu is reached only from there.
        Assert.Equal(10, Application.loadedLevel);
        Play.Do("tap MainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void DailyLessonBoardShowsTheFirstRankBoard()
    {
        // Reset and Runner.Start are called apart so that the report lands between the reset and
        // the scene's start.
        TestWorld.Reset();
        Report(900, 0, 0, "rank_0");
        Runner.Start("Main");
        Assert.Equal("900", Shown(Play.Do("tap DailyLesson", "show"), "Score1"));
    }

    [Fact]
    public void BadgesShowTheBadgeLevel()
    {
        TestWorld.Reset();
        foreach (int stageId in new int[] { 6, 7 })
        {
            // Ids 6 and 7 are finished with 3 stars each before Main loads.
            UserDataScript.getUserData().onFinishGameStage("글자 게임", 0, stageId, true, 30, false, 5, 6000, stageId, 3);
        }
        Runner.Start("Main");
        string badges = Play.Do("tap Study", "show");
        Assert.Equal(1, Count(badges, "Badge2"));
        Assert.Equal(1, Count(badges, "Badge3"));
        // Besides the two earned badges, 9 show BadgeNull and 10 show Question.
        Assert.Equal(9, Count(badges, "BadgeNull"));
        Assert.Equal(10, Count(badges, "Question"));
    }

    [Fact]
    public void SubMenuShowsKpopInStudyModeOnly()
    {
        Play.Start("Menus");
        // No submenu is shown until a mode is picked.
        Assert.Null(Shown(Play.Screen(), "Hangul label"));
        string game = Play.Do("tap Game", "show");
        Assert.Equal("Hangul", Shown(game, "Hangul label"));
        Assert.Null(Shown(game, "Kpop label"));
        Assert.Null(Shown(game, "Study label"));
        string study = Play.Do("tap Exit", "tap Study", "show");
        Assert.Equal("Kpop", Shown(study, "Kpop label"));
    }

    [Fact]
    public void HangulOpensTheDateMenuInStudyModeOnly()
    {
        Play.Start("Menus");
        // In game mode, Hangul opens no date menu.
        Assert.Null(Shown(Play.Do("tap Game", "tap Hangul", "show"), "DateTitle"));
        string date = Play.Do("tap Exit", "tap Study", "tap Hangul", "show");
        // In study mode, the date menu replaces the submenu.
        Assert.Equal("HANGUL", Shown(date, "DateTitle"));
        Assert.Null(Shown(date, "Hangul label"));
    }

    [Fact]
    public void PetScreenAndBack()
    {
        Play.Start("Menus");
        string pet = Play.Do("tap Pet", "show");
        // The pet screen moves the camera to x 20 and switches to pet music; PetBack returns it to
        // x 0 with the menu music.
        Assert.Equal(20, Camera.main.transform.position.x);
        Assert.Contains("sound PetMusic", pet);
        Assert.NotNull(Shown(pet, "PetImage"));
        Assert.Null(Shown(pet, "Study label"));
        string menu = Play.Do("tap PetBack", "show");
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.Contains("sound MenuMusic", menu);
        Assert.Equal("Study", Shown(menu, "Study label"));
    }
}
