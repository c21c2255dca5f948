using UnityEngine;

/// <summary>
/// Scene 4: the word study. The stage's words one at a time (page, Korean, English, picture) with
/// Next, Play All, the teacher and the dictionary: a word box on the right half of the screen (the
/// stage's words, or the languages to look them up in) beside the web view on the left half.
/// Finish goes back to the stage map.
/// </summary>
public static class WordStudyScene
{
    public static void Build()
    {
        WordKoreanScript main = Make.Add<WordKoreanScript>("WordStudy");
        GameObject mainObject = main.gameObject;
        main.sceneButton = Make.SceneChanger(mainObject);
        mainObject.AddComponent<StudyAudioPlayer>().audioSource = mainObject.AddComponent<AudioSource>();
        mainObject.AddComponent<NaverDictionaryLinker>();
        main.wordImageLoader = mainObject.AddComponent<WordImageLoaderScript>();
        main.wbo = mainObject.AddComponent<WebViewObject>();

        main.timer = Make.Add<TimerScript>("Timer", mainObject);
        main.timer.main = main;
        // The study's time, as TimerScript.setGameTime gives study kinds.
        main.timer.gameTime = 300;

        main.pageTextBox = Box("Page", mainObject, 6, 4);
        main.koreanTextBox = Box("Korean", mainObject, 2, 1.5f);
        main.foreignTextBox = Box("English", mainObject, 2, 0);
        main.wordImage = Make.Sprite("WordImage", mainObject, -4, 0.5f).gameObject.AddComponent<WordImagesScript>();

        main.teacher = Make.Button<TeacherSDScript>("Teacher", mainObject, 6.5f, -1.5f, 1.5f, 2f);
        main.teacher.mainObject = mainObject;
        main.teacher.methodOnPressed = "onTeacherPressed";
        Make.Sprite("TeacherImage", main.teacher.gameObject, 0, 0).gameObject.AddComponent<Animator>();
        main.teacher.arrowNoti = Make.Sprite("ArrowNoti", mainObject, 6.5f, 0.2f).gameObject;

        main.playAllButton = Make.Button<PlayAllButtonScript>("PlayAll", mainObject, -6, -4, 2f, 1f, "Play All");
        main.playAllButton.playAllIcon = Make.Art("PlayAllIcon");
        main.playAllButton.pauseIcon = Make.Art("PauseIcon");
        main.playAllButton.gameObject.AddComponent<SpriteRenderer>().sprite = main.playAllButton.playAllIcon;
        Make.MenuButton("Dictionary", mainObject, -3, -4, mainObject, "onDictionaryPressed");
        Make.MenuButton("Next", mainObject, 3, -4, mainObject, "onNextClicked");
        main.finishButton = Make.MenuButton("Finish", mainObject, 0, -2.5f, main.sceneButton.gameObject, "goToGameMap").gameObject;

        GameObject wordBox = Make.Object("WordListBox", mainObject, 4.5f, 0);
        main.wordListBoxHolder = wordBox;
        main.wordSelectionBoard = Board<WordSelectorScript>("WordBoard", wordBox);
        main.wordSelectionBoard.wordLine = WordLine();
        main.languageSelectionBoard = Board<LanguageSelectorScript>("LanguageBoard", wordBox);
        main.languageSelectionBoard.languageBox = LanguageBox();
        main.changeWordLanguageButton = Make.MenuButton("ChangeLanguage", wordBox, 0, -4, mainObject, "onLanguageSelectPressed");
        MenuButtonScript close = Make.MenuButton("CloseDictionary", wordBox, 3.5f, 4.3f, mainObject, "onWordListBoxClose", "X");
        // In front of the lines that run on below the board's window.
        main.changeWordLanguageButton.transform.position = new Vector3(4.5f, -4, -1);
        close.transform.position = new Vector3(8, 4.3f, -1);
    }

    static TextBox Box(string name, GameObject parent, float x, float y)
    {
        return Make.Text(name, parent, x, y).gameObject.AddComponent<TextBox>();
    }

    /// <summary>
    /// A scrolling board: dragged beside the three lines it shows, it moves its map, which holds the
    /// lines made from its prefab (laid out from y 3 downwards) and hides them with the board.
    /// </summary>
    static T Board<T>(string name, GameObject wordBox) where T : MapVerticalScrollButton
    {
        T board = Make.Button<T>(name, wordBox, 0, 2, 6f, 3f);
        board.map = Make.Object(name + "Map", board.gameObject, 0, -2);
        return board;
    }

    /// <summary>
    /// A word line: a left part and a right part whose first child shows the word.
    /// </summary>
    static GameObject WordLine()
    {
        WordLineScript line = Make.Button<WordLineScript>("WordLine", null, 4.5f, 0, 4f, 0.9f);
        Make.Object("WordLineLeft", line.gameObject, -1.5f, 0);
        GameObject right = Make.Object("WordLineRight", line.gameObject, 0.5f, 0);
        Make.Text("WordLineText", right, 0, 0);
        Host.Prefab(line.gameObject);
        return line.gameObject;
    }

    /// <summary>
    /// A language line: its name and the tick shown on the chosen language.
    /// </summary>
    static GameObject LanguageBox()
    {
        LanguageCheckerScript box = Make.Button<LanguageCheckerScript>("LanguageBox", null, 4.5f, 0, 4f, 0.9f);
        Make.Text("LanguageName", box.gameObject, 0.5f, 0).gameObject.AddComponent<TextScript>();
        box.checker = Make.Sprite("Checker", box.gameObject, -1.5f, 0);
        Host.Prefab(box.gameObject);
        return box.gameObject;
    }
}
