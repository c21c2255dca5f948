/*
 * Tests the WordStudy, Kpop and HangulWordStudy scenes by tapping named buttons or board positions
 * and reading the screen dump. It covers paging through words with their picture and sound, the
 * timed Play All run, clearing a stage, the dictionary and language boards, and the Kpop pop-up.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WordStudyTests
{
    /// <summary>
    /// Whether the screen shows the object with that text or sprite.
    /// </summary>
    static bool Shows(string screen, string name, string shown)
    {
        // Shown lists what the named object displays, whether text or sprite, and Contains checks
        // that the given one is among them.
        return Play.Shown(screen, name).Contains(shown);
    }

    /// <summary>
    /// The scene started from the stage map: after the main menu, with the stage chosen.
    /// </summary>
    static void StartStage(string sceneName, int gameMap, int stage)
    {
        // The scene is reached the same way as from the stage map. It starts at MainMenu, sets
        // correct play, map and stage on WorldData, then loads the scene by its number. The short
        // wait gives the scene time to start.
        Play.Start("MainMenu");
        WorldData.getInstance().setCorrectPlay();
        WorldData.getInstance().setCurrentGameMap(gameMap);
        WorldData.getInstance().setCurrentStage(stage);
        Host.LoadScene(Scenes.Number(sceneName));
        Play.Do("wait 0.1");
    }

    [Fact]
    public void TheStudyShowsEachWordAndNextAndTheTeacherPlayIt()
    {
        Play.Start("WordStudy");
        string screen = Play.Screen();
        Assert.True(Shows(screen, "Page", "1/6") && Shows(screen, "Korean", "책") && Shows(screen, "English", "book"));
        Assert.True(Shows(screen, "WordImage", "WordPictures/25"));
        Assert.Contains("sound Audio/Studies/25\n", screen);

        screen = Play.Do("tap Next", "show");
        Assert.True(Shows(screen, "Page", "2/6") && Shows(screen, "Korean", "눈") && Shows(screen, "English", "eye"));
        Assert.True(Shows(screen, "WordImage", "WordPictures/26"));
        Assert.Contains("sound Audio/Studies/26\n", screen);
        // Tapping Teacher replays the current word, so the first sound on the screen is word 26
        // again.
        Assert.Equal("sound Audio/Studies/26\n", Regex.Match(Play.Do("tap Teacher", "show"), "sound .*\n").Value);
    }

    [Fact]
    public void PlayAllStepsThroughTheWordsAndPausesAtTheEnd()
    {
        Play.Start("WordStudy");
        Play.Do("show", "tap PlayAll");
        Assert.True(Shows(Play.Screen(), "PlayAll label", "Pause"));
        // Play All moves on about every three seconds: after 3 seconds the second word shows, and
        // after 15 seconds the sixth word shows.
        Play.Do("wait 3");
        Assert.True(Shows(Play.Screen(), "Korean", "눈"));
        Play.Do("wait 12");
        Assert.True(Shows(Play.Screen(), "Korean", "강"));

        // Three seconds later it wraps back to the first word and stops. The label reads Play All
        // again, and no sound plays, even six seconds later.
        string screen = Play.Do("wait 3", "show");
        Assert.True(Shows(screen, "Korean", "책") && Shows(screen, "PlayAll label", "Play All"));
        Assert.True(Shows(screen, "PlayAll", "PlayAllIcon"));
        Assert.DoesNotContain("sound", screen);
        Assert.DoesNotContain("sound", Play.Do("wait 6", "show"));
    }

    [Fact]
    public void HearingEveryWordClearsTheStageAndFinishGoesBackToTheStageMap()
    {
        StartStage("WordStudy", 1, 0);
        Assert.True(Shows(Play.Screen(), "Korean", "사과"));
        // Three Nexts leave stage 1,1 closed with no Finish shown. The fourth Next opens the stage
        // and shows Finish.
        Play.Do("tap Next", "tap Next", "tap Next");
        Assert.False(UserDataScript.getUserData().isStageOpen(1, 1));
        Assert.False(Shows(Play.Screen(), "Finish label", "Finish"));

        Play.Do("tap Next");
        Assert.True(UserDataScript.getUserData().isStageOpen(1, 1));
        Assert.True(Shows(Play.Screen(), "Finish label", "Finish"));
        Play.Do("tap Finish");
        Assert.Equal(Scenes.Number("GameMap"), Application.loadedLevel);
    }

    [Fact]
    public void TheDictionaryOpensTheWordBoardOnTheWordInTheSavedLanguage()
    {
        Play.Start("WordStudy");
        // German is saved as the language, and paging alone opens no web page.
        UserDataScript.getUserData().saveLanguageNumber((int)NaverDictionaryLinker.CountryNumber.German);
        Assert.DoesNotContain("web ", Play.Do("tap Next", "show"));

        string screen = Play.Do("tap Dictionary", "show");
        Assert.True(Shows(screen, "WordLineText", "책") && Shows(screen, "WordLineText", "강"));
        // The board lists the words, and the search opened is for the current word 눈 at the
        // address for the saved language.
        Assert.Contains("web http://m.dedic.naver.com/#search/all/q=눈\n", screen);
        Play.Do("tap CloseDictionary");
        Assert.DoesNotContain("WordLineText", Play.Screen());
    }

    [Fact]
    public void AWordOnTheBoardLooksThatWordUp()
    {
        Play.Start("WordStudy");
        // Tapping board position (4.5, 1) opens the search for the word shown there.
        Play.Do("tap Dictionary", "tap 4.5 1");
        Assert.Contains("web http://m.endic.naver.com/search.nhn?searchOption=all&query=말\n", Play.Screen());
    }

    [Fact]
    public void TheLanguageBoardSavesTheChoiceAndTicksItAlone()
    {
        Play.Start("WordStudy");
        Play.Do("tap Dictionary", "tap ChangeLanguage");
        string screen = Play.Screen();
        Assert.True(Shows(screen, "LanguageName", "Español") && Shows(screen, "ChangeLanguage label", "OK"));
        // At first exactly one Checker tick shows, at (3, 3).
        Assert.Single(Regex.Matches(screen, "sprite \"Checker\" \\(3, 3\\)"));

        // Tapping (4.5, 2) saves language 1 and moves the single tick to (3, 2).
        screen = Play.Do("tap 4.5 2", "show");
        Assert.Equal(1, UserDataScript.getUserData().loadLanguageNumber());
        Assert.Equal("sprite \"Checker\" (3, 2)", Regex.Matches(screen, "sprite \"Checker\" \\([^)]*\\)").Single().Value);
    }

    [Fact]
    public void AKpopWordFillsTheHiddenPopUpWithItsPictureOrTheNoImagePicture()
    {
        Play.Start("Kpop");
        // The pop-up stays hidden until a word is tapped.
        Assert.DoesNotContain("Kpop", Play.Screen());

        string screen = Play.Do("tap 사랑", "show");
        Assert.True(Shows(screen, "KpopKorean", "사랑") && Shows(screen, "KpopPronunciation", "sa rang"));
        Assert.True(Shows(screen, "KpopEnglish", "love") && Shows(screen, "KpopJamo", "ㅅㅏㄹㅏㅇ"));
        Assert.True(Shows(screen, "KpopImage", "KpopPicture1") && Shows(screen, "KpopPopUp", "KpopPopUp"));
        // A word with no picture of its own shows NoImage.
        Assert.True(Shows(Play.Do("tap 대박", "show"), "KpopImage", "NoImage"));
    }

    [Fact]
    public void TheHangulWordStudyOpensItsBasicStudyPanel()
    {
        StartStage("HangulWordStudy", 0, 5);
        Assert.True(Shows(Play.Screen(), "StudyBasic", "StudyBasic"));
    }
}
