/*
 * Drives the world map (scene 2) and the stage maps (scene 1) through Play, seeding progress
 * straight into the user data and reloading scenes so they read it. The helpers clear stage ids,
 * spend hearts, reload a scene without a reset, and cut the screen text by object name or by stage
 * block. Progress must be seeded after Play.Start, whose reset would wipe it, and before Reload,
 * which builds the scene from it. The tests cover island locks and star totals, the reward refill,
 * stage icons and locks, walking to a tapped stage, which scene a pop-up or slot starts and what
 * it costs in hearts, and scroll limits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
    static UserDataScript User
    {
        get { return UserDataScript.getUserData(); }
    }

    /// <summary>
    /// Clears the stages with these ids (ids run over all maps in map order).
    /// </summary>
    static void Clear(int firstId, int lastId, int stars = 0)
    {
        // Inclusive at both ends, so Clear(0, 8) reports nine stages, ids 0 to 8. When lastId is
        // below firstId, as in Clear(0, -1) from SceneStartedBy(1), nothing is reported.
        for (int id = firstId; id <= lastId; id++)
        {
            // Only the id and the star count vary. The world map adds the stars into reward
            // totals: 2 on id 6 and 3 on id 7 show as "5 / 6".
            User.onFinishGameStage("", 0, 0, true, 0, false, 0, 0, id, stars);
        }
    }

    static void SpendHearts(int hearts)
    {
        for (int i = 0; i < hearts; i++)
        {
            // One onStartStage call per heart; spending five leaves the state in which
            // NoHeartLeftIsSaidAndNoGameStarts sees no game start.
            User.onStartStage();
        }
    }

    /// <summary>
    /// Loads the scene again with the progress made so far, as coming back to it would.
    /// </summary>
    static string Reload(string scene)
    {
        // Runner.Start rather than Play.Start, so the world is not reset and the seeded clears and
        // spent hearts are what the scene reads while it loads.
        Runner.Start(scene);
        return Play.Screen();
    }

    /// <summary>
    /// What the screen shows on the object of that name: "text;" or "sprite;" per line.
    /// </summary>
    static string Shown(string screen, string name)
    {
        // Each shown value gets its own ";", so one text gives "5 / 6;" and no line gives "". This
        // tells an absent object apart from one that shows an empty text.
        return string.Concat(Play.Shown(screen, name).Select(shown => shown + ";"));
    }

    /// <summary>
    /// The screen lines of stage N: its title, then its stars, icon and lock.
    /// </summary>
    static string StageShown(string screen, int number)
    {
        // The block starts at stage N's title. If that title is not on screen, IndexOf gives -1
        // and Substring throws, failing the test.
        string block = screen.Substring(screen.IndexOf("text \"Stage" + number + "\""));
        int next = block.IndexOf("text \"Stage" + (number + 1) + "\"");
        // The block ends just before stage N+1's title. The last stage has no next title, so its
        // block runs to the end of the screen.
        return next < 0 ? block : block.Substring(0, next);
    }

    /// <summary>
    /// From the main menu to the stage map of the food island, its first game stage open.
    /// </summary>
    static void OpenWordMap()
    {
        Play.Start("MainMenu");
        // Cleared before Start so the world map reads them while loading; without them Island2
        // stays locked, as LockedIslandSaysSo shows.
        Clear(0, 8);
        Play.Do("tap Start", "tap Island2");
    }

    [Fact]
    public void WorldMapShowsIslandsOpenOrLockedWithStars()
    {
        Play.Start("MainMenu");
        // Ids 0 to 5 get no stars, 6 gets 2 and 7 gets 3, so the first island counts 2 + 3 = 5 of
        // 6. This opens island 2 but not island 3.
        Clear(0, 5);
        Clear(6, 6, 2);
        Clear(7, 7, 3);
        Play.Do("tap Start");
        string screen = Play.Screen();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("한글;", Shown(screen, "Island1Title"));
        Assert.Equal("", Shown(screen, "Island1Lock"));
        Assert.Equal("5 / 6;", Shown(screen, "Reward1Text"));
        Assert.Equal("", Shown(screen, "Island2Lock"));
        // Open, but with nothing cleared on it yet.
        Assert.Equal("0 / 12;", Shown(screen, "Reward2Text"));
        Assert.Equal("IslandLock;", Shown(screen, "Island3Lock"));
        // A locked island shows its lock and no reward text at all, not "0 / N".
        Assert.Equal("", Shown(screen, "Reward3Text"));
        Assert.Equal("Cloud;", Shown(screen, "Cloud(Clone)"));
    }

    [Fact]
    public void OpenIslandOpensItsStageMapWhichLeadsBackToTheMainMenu()
    {
        OpenWordMap();
        Assert.Equal(1, Application.loadedLevel);
        // Scene 1 is the stage map; before any scrolling, stage 1's title sits at (-1.5, -3).
        Assert.Contains("\"Stage1\" (-1.5, -3): 과일", Play.Screen());
        Play.Do("tap WorldMap");
        Assert.Equal(2, Application.loadedLevel);
        Play.Do("tap MainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LockedIslandSaysSo()
    {
        Play.Start("WorldMap");
        // Fresh state with nothing cleared, so the tap leaves scene 2 loaded and shows a notice.
        Play.Do("tap Island2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Locked;", Shown(Play.Screen(), "Notice"));
    }

    [Fact]
    public void RewardBoxNeedsItsStarsThenRefillsHeartsOnce()
    {
        Play.Start("WorldMap");
        Clear(6, 6, 2);
        // Spending three hearts before the claim gives the refill something to restore; Reload
        // makes the map read both the stars and the hearts.
        SpendHearts(3);
        Reload("WorldMap");
        Play.Do("tap Reward1");
        string screen = Play.Screen();
        Assert.Equal("2 / 6;", Shown(screen, "Reward1Text"));
        // 2 of the 6 needed stars, so the notice asks for the 4 missing.
        Assert.Equal("4 more stars to open the reward;", Shown(screen, "Notice"));

        // Ids 6 and 7 now report 3 stars each, which after the reload is enough for the box to
        // read "Get".
        Clear(6, 7, 3);
        Assert.Equal("Get;", Shown(Reload("WorldMap"), "Reward1Text"));
        Play.Do("tap Reward1");
        screen = Play.Screen();
        Assert.Equal("Cleared;", Shown(screen, "Reward1Text"));
        Assert.Equal("Hearts refilled!;", Shown(screen, "Notice"));
        // Back to 5 although three were spent before the claim.
        Assert.Equal("5;", Shown(screen, "Hearts"));

        // One heart is spent after the claim; a second tap must not refill again, so 5 - 1 = 4
        // remains.
        SpendHearts(1);
        Assert.Equal("Cleared;", Shown(Reload("WorldMap"), "Reward1Text"));
        Play.Do("tap Reward1");
        Assert.Equal("Reward already claimed;", Shown(Play.Screen(), "Notice"));
        Assert.Equal(4, User.getNumberOfHeart());
    }

    [Fact]
    public void StageMapShowsIconsLocksAndStarsFromProgress()
    {
        Play.Start("GameMap");
        // The pattern ends in $, and the block holds only stage 2's lines, so the lock must be its
        // last line.
        Assert.Matches("자음\n.*IconJaum\n.*Lock\n$", StageShown(Play.Screen(), 2));
        Clear(0, 5);
        Clear(6, 6, 2);
        // Stage N is stage id N - 1: ids 0 to 6 unlock stages up to 7, and stage 7 (id 6, 2 stars)
        // shows two Star lines before its icon.
        string screen = Reload("GameMap");
        Assert.Matches("자음\n.*IconJaum\n$", StageShown(screen, 2));
        Assert.Matches("받침\n.*IconBatchim\n$", StageShown(screen, 5));
        Assert.Matches("글자 게임\n.*Star\n.*Star\n.*IconDrag\n$", StageShown(screen, 7));
        // Stage 8 (id 7, not cleared) still shows its icon, but no stars or lock.
        Assert.Matches("글자 게임\n.*IconDrag\n$", StageShown(screen, 8));
    }

    [Fact]
    public void TappedStageIsWalkedToThenItsPopUpOpens()
    {
        Play.Start("GameMap");
        Clear(0, 0);
        Reload("GameMap");
        // Clearing id 0 opens stage 2. The tap starts the walk first, so the pop-up title is still
        // empty right after it.
        Play.Do("tap Stage2");
        Assert.Equal("", Shown(Play.Screen(), "StageTitle"));
        // One second lets the player reach stage 2's spot at (1.5, 0.5) and open the pop-up.
        Play.Do("wait 1");
        string screen = Play.Screen();
        Assert.Contains("\"PlayerImage\" (1.5, 0.5)", screen);
        Assert.Equal("자음;", Shown(screen, "StageTitle"));
        Assert.Equal("Seven more consonants complete the basic set.;", Shown(screen, "StageScript"));
        Assert.Equal("Start;", Shown(screen, "StartHangul label"));
        // Zero-based: stage 2 is held as 1.
        Assert.Equal(1, WorldData.getInstance().CurrentStageNumberInGameMap);

        // A tap at (4, -3) closes the pop-up, which empties its title.
        Play.Do("tap 4 -3");
        Assert.Equal("", Shown(Play.Screen(), "StageTitle"));

        Host.Find("Player").GetComponent<PangPlayerScript>().goToThePositionInGameMap(new Vector3(-1.5f, 0.5f, 0));
        Play.Do("wait 1");
        // Calls the walk directly and allows 0.1 units of distance after one second.
        Assert.True((Host.Find("Player").transform.position - new Vector3(-1.5f, 0.5f, 0)).magnitude < 0.1f);
    }

    /// <summary>
    /// The scene that the pop-up's start button opens for stage N of the Hangul map, coming back
    /// to the map at that stage with the hearts left.
    /// </summary>
    static int SceneStartedBy(int stageNumber, int heartsSpent = 0)
    {
        Play.Start("GameMap");
        // Stage N is id N - 1, so clearing ids up to N - 2 opens it. For stage 1 this is Clear(0,
        // -1), which clears nothing.
        Clear(0, stageNumber - 2);
        SpendHearts(heartsSpent);
        // Zero-based, as CurrentStageNumberInGameMap showed for stage 2, so it is N - 1.
        WorldData.getInstance().setCurrentStage(stageNumber - 1);
        Reload("GameMap");
        Play.Do("tap Stage" + stageNumber, "tap StartHangul");
        // Scene 1 here means the map stayed loaded, as it does with no hearts left.
        return Application.loadedLevel;
    }

    [Fact]
    public void PopUpStartsTheSceneOfTheStageKind()
    {
        // Each call begins with Play.Start's reset, so 5 after stage 1 and 4 after stage 7 show
        // that only stage 7's start, scene 8, costs a heart.
        Assert.Equal(3, SceneStartedBy(1));
        Assert.Equal(5, User.getNumberOfHeart());
        Assert.Equal(8, SceneStartedBy(7));
        Assert.Equal(4, User.getNumberOfHeart());

        OpenWordMap();
        Play.Do("tap Stage1", "tap StartWord");
        // The food island's pop-up uses StartWord, which leads to scene 4.
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void SlotRollsStopsAndLoadsItsGameForAHeart()
    {
        OpenWordMap();
        Play.Do("tap Stage2", "wait 1");
        string screen = Play.Screen();
        Assert.Contains("IconHangman", StageShown(screen, 2));
        // Before it rolls, the slot shows the stage's own game.
        Assert.Equal("SlotHangman;", Shown(screen, "SlotIcon"));
        Play.Do("tap Slot", "wait 0.3");
        string rolled = Shown(Play.Screen(), "SlotIcon");
        Play.Do("wait 0.3");
        // Rolling changes the icon within 0.3 s.
        Assert.NotEqual(rolled, Shown(Play.Screen(), "SlotIcon"));
        Play.Do("tap Slot");
        string stopped = Shown(Play.Screen(), "SlotIcon");
        Play.Do("wait 1");
        // The stopped icon maps to its scene by position: Hangman 5, Jump 6, Match 7. An icon not
        // in the list gives index -1, and the lookup then throws.
        int[] scenes = { 5, 6, 7 };
        string[] icons = { "SlotHangman;", "SlotJump;", "SlotMatch;" };
        Assert.Equal(scenes[System.Array.IndexOf(icons, stopped)], Application.loadedLevel);
        Assert.Equal(4, User.getNumberOfHeart());
    }

    [Fact]
    public void SlotStopsByItselfAndStartsOneGame()
    {
        OpenWordMap();
        // Left alone after the tap, the slot has loaded no game at 2 s but has by 3 s, on one of
        // scenes 5 to 7.
        Play.Do("tap Stage2", "wait 1", "tap Slot", "wait 2");
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("wait 1");
        Assert.InRange(Application.loadedLevel, 5, 7);
        Assert.Equal(4, User.getNumberOfHeart());
    }

    [Fact]
    public void NoHeartLeftIsSaidAndNoGameStarts()
    {
        OpenWordMap();
        // With all five hearts spent, neither the slot nor the pop-up's start button leaves scene
        // 1.
        SpendHearts(5);
        Play.Do("tap Stage2", "wait 1", "tap Slot", "wait 3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("No heart left;", Shown(Play.Screen(), "Notice"));

        Assert.Equal(1, SceneStartedBy(7, 5));
        Assert.Equal("No heart left;", Shown(Play.Screen(), "Notice"));
    }

    [Fact]
    public void DraggingScrollsTheMapWithinItsStages()
    {
        Play.Start("GameMap");
        Play.Do("drag 6 3 6 -2");
        // A 5-unit drag up moves stage 1 from -3 to -8.
        Assert.Contains("\"Stage1\" (-1.5, -8)", Play.Screen());
        Play.Do("drag 6 4 6 -4");
        Assert.Contains("\"Stage8\" (1.5, 3)", Play.Screen());
        // Unclamped, -3 - 5 - 8 + 8 + 8 would put stage 1 at 0. It ends at -3, so scrolling stops
        // at the first stage.
        Play.Do("drag 6 -4 6 4", "drag 6 -4 6 4");
        Assert.Contains("\"Stage1\" (-1.5, -3)", Play.Screen());
    }
}
