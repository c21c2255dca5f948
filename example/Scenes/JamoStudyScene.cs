/*
 * Builds the object tree of the Hangul lesson scene. Build makes the controller's object, then
 * each helper adds one panel or part under it and wires the new components to the controller and
 * to each other through public fields. The player is made before Writing because Writing reads
 * controller.player for its PangPlayerScript. The shared letter boxes and buttons are made without
 * a parent and passed to Host.Prefab, and every text box follows Box's layout: the script, then an
 * image child, then a text child.
 */
using UnityEngine;

/// <summary>
/// Scene 3: a Hangul lesson. Three panels that the controller switches: the lesson (title and
/// letter row on top, the stage's letters five to a page, the current letter larger with its parts
/// and pronunciation, the teacher and the lesson's lecture on the blackboard), listen and repeat
/// (the row of letters again) and the tracing of the 24 letter shapes with the cookie bar; the
/// player that eats the dots, and the finish pop-up that leads back to the stage map.
/// </summary>
public static class JamoStudyScene
{
    /// <summary>
    /// Trigger radius of each tracing dot's CircleCollider2D in world units. Dot coordinates are
    /// given in tenths of a unit, so 0.25 spans two and a half of those steps.
    /// </summary>
    const float DOT_RADIUS = 0.25f;
    /// <summary>
    /// Goes into the timer's gameTime, so the lesson timer is set to 300 seconds.
    /// </summary>
    const float STUDY_SECONDS = 300;

    /// <summary>
    /// One text per lecture in this order. Blackboard makes one LectureScript child per entry, so
    /// adding a string adds a lecture.
    /// </summary>
    static readonly string[] Lectures = {
        "Consonants are written first in a syllable. Tap each letter and listen.",
        "Seven more consonants. Some are the first seven with one more stroke.",
        "A vowel never stands alone: the silent ㅇ holds its place.",
        "Five more vowels: ㅛ ㅜ ㅠ ㅡ ㅣ.",
        "A consonant under a syllable is its final consonant, its 받침." };

    public static void Build()
    {
        JamoStudyController controller = Make.Add<JamoStudyController>("JamoStudy");
        GameObject main = controller.gameObject;
        // The scene changer is made on the main object and kept on the controller for later scene
        // switches.
        controller.sceneButton = Make.SceneChanger(main);
        // The lesson of the scene tried on its own: 모음.
        controller.studyKindForTest = JamoStudyController.STUDY_KIND_VOWEL;
        controller.timer = Make.Add<TimerScript>("Timer", main);
        // The timer gets a reference back to the controller through its main field.
        controller.timer.main = controller;
        controller.timer.gameTime = STUDY_SECONDS;
        // Must come before Writing, which reads controller.player. The player starts at (-5.8,
        // -4.2) in writing mode, under the main object.
        controller.player = GameParts.Player(main, -5.8f, -4.2f, PangPlayerScript.MODE_WRITING, main).gameObject;
        // The three panels and the pop-up are stored on the controller, which switches between
        // them.
        controller.studyBasic = Lesson(controller);
        controller.studySung = ListenAndRepeat(controller);
        controller.studyWriting = Writing(controller);
        controller.finishPopUp = FinishPopUp(main);
    }

    static GameObject Lesson(JamoStudyController controller)
    {
        GameObject lesson = Make.Object("StudyBasic", controller.gameObject);

        // The top bar sits at y 4.4, and its title text sits at the bar's own origin.
        MoumStudyTopScript top = Make.Add<MoumStudyTopScript>("LessonTop", lesson, 0, 4.4f);
        top.controller = controller;
        top.title = Make.Text("LessonTitle", top.gameObject, 0, 0);
        top.moumList = LetterRow(top, lesson);

        MoumsSetterScript letters = Make.Add<MoumsSetterScript>("Letters", lesson, -3, 1.6f);
        letters.controller = controller;
        // The StudyAudioPlayer is given a new AudioSource on the same object.
        letters.gameObject.AddComponent<StudyAudioPlayer>().audioSource = letters.gameObject.AddComponent<AudioSource>();
        letters.characterButtonPrefab = LetterButtonPrefab();
        // Full red and half green, at full alpha.
        letters.colorOrange = new Color(1, 0.5f, 0, 1);
        // The current letter, its parts and its pronunciation sit in one row at y -0.8, at x -5,
        // -2.5 and 0.
        letters.currentMoumBox = Box("CurrentLetter", lesson, -5, -0.8f);
        letters.seperatedCharacterBox = Box("LetterParts", lesson, -2.5f, -0.8f);
        letters.pronunciationBox = Box("Pronunciation", lesson, 0, -0.8f);
        letters.teacher = Teacher(lesson, letters.gameObject);
        Blackboard(lesson, controller);

        // Both Next and Listen point at the letters object as their mainObject.
        Make.Button<NextButtonScript>("LessonNext", lesson, 0, -4.2f, 2f, 1f, "Next").mainObject = letters.gameObject;
        Make.Button<PlayAudioButtonScript>("Listen", lesson, -3, -4.2f, 2f, 1f, "Listen").mainObject = letters.gameObject;
        // The target method is named by string, so it has to match a method on the letters
        // object's components.
        Make.MenuButton("NextPage", lesson, 7, 1.6f, letters.gameObject, "onNextPageButtonPressed", ">");
        letters.writingButton = Make.MenuButton("Writing", lesson, 3, -4.2f, letters.gameObject, "onWritingButtonPressed").gameObject;
        // The writing button starts inactive and is kept on the letters script.
        letters.writingButton.SetActive(false);
        return lesson;
    }

    static MoumListScript LetterRow(MoumStudyTopScript top, GameObject parent)
    {
        MoumListScript row = Make.Add<MoumListScript>("LetterRow", parent, -7.5f, 3.3f);
        row.moumStudy = top;
        row.moumListExplanation = Make.Add<TextScript>("LetterRowExplanation", row.gameObject);
        Make.Text("LetterRowExplanationText", row.moumListExplanation.gameObject, 0, 0, "letters of this lesson");

        // Made with no parent and turned into a prefab. It holds separate sprites for consonant
        // and vowel boxes.
        MoumBox box = Box<MoumBox>("LetterRowBox", null, 0, 0);
        box.spriteJaum = Make.Art("JaumBox");
        box.spriteMoum = Make.Art("MoumBox");
        Host.Prefab(box.gameObject);
        row.moumBox = box;
        return row;
    }

    static JamoButtonScript LetterButtonPrefab()
    {
        // A 1.4 by 1.4 button with no parent, whose image and text children are added before it
        // becomes a prefab.
        JamoButtonScript button = Make.Button<JamoButtonScript>("LetterButton", null, 0, 0, 1.4f, 1.4f);
        button.image = Make.Sprite("LetterButtonImage", button.gameObject, 0, 0).gameObject;
        Make.Text("LetterButtonText", button.gameObject, 0, 0);
        Host.Prefab(button.gameObject);
        return button;
    }

    static TeacherSDScript Teacher(GameObject parent, GameObject letters)
    {
        TeacherSDScript teacher = Make.Button<TeacherSDScript>("Teacher", parent, -7.2f, -3, 1.5f, 2.5f);
        teacher.mainObject = letters;
        teacher.methodOnPressed = "onTeacherPressed";
        Make.Sprite("TeacherImage", teacher.gameObject, 0, 0).gameObject.AddComponent<Animator>();
        // The arrow is a child of the panel, not the teacher, and sits 1.8 units above the teacher
        // at x -7.2.
        teacher.arrowNoti = Make.Sprite("ArrowNoti", parent, -7.2f, -1.2f).gameObject;
        return teacher;
    }

    /// <summary>
    /// The blackboard with one lecture per letter lesson of the Hangul map, in lesson order; the
    /// holder scrolls the shown one, which rests at its lowest place (y -1).
    /// </summary>
    static void Blackboard(GameObject parent, JamoStudyController controller)
    {
        BlackboardScript board = Make.Sprite("Blackboard", parent, 5, -1).gameObject.AddComponent<BlackboardScript>();
        board.controller = controller;
        board.lectureHolder = Make.Button<LectureHolderScript>("Lectures", board.gameObject, 0, 0, 6f, 3f);
        for (int i = 0; i < Lectures.Length; i++)
        {
            // Names are 1-based: i 0 gives Lecture1 with LectureText1.
            LectureScript lecture = Make.Add<LectureScript>("Lecture" + (i + 1), board.lectureHolder.gameObject);
            lecture.studyScript = Make.Text("LectureText" + (i + 1), lecture.gameObject, 0, 0, Lectures[i]);
        }
    }

    static GameObject ListenAndRepeat(JamoStudyController controller)
    {
        GameObject panel = Make.Object("StudySung", controller.gameObject);
        JaumStudyScript study = Make.Add<JaumStudyScript>("RepeatTop", panel, 0, 4.4f);
        study.controller = controller;
        study.title = Make.Text("RepeatTitle", study.gameObject, 0, 0);

        JaumListScript row = Make.Add<JaumListScript>("RepeatLetters", panel, -6, 1.5f);
        // The repeat letter is a prefab that the row copies, while the explanation box below is a
        // real child of the row.
        row.jaumBoxPrefab = Box<TextBox>("RepeatLetter", null, 0, 0);
        Host.Prefab(row.jaumBoxPrefab.gameObject);
        row.jaumListExplanation = Box<TextBox>("RepeatExplanation", row.gameObject, 0, 0, "listen and repeat");
        study.jaumListHorizontal = row;

        // Both buttons call controller methods by name to leave this panel.
        Make.MenuButton("BackToLesson", panel, -3, -4.2f, controller.gameObject, "goToScene1", "Lesson");
        Make.MenuButton("GoWriting", panel, 3, -4.2f, controller.gameObject, "goToSceneWriting", "Writing");
        return panel;
    }

    static GameObject Writing(JamoStudyController controller)
    {
        GameObject panel = Make.Object("StudyWriting", controller.gameObject);
        WritingTouchHandler tracing = Make.Add<WritingTouchHandler>("Tracing", panel);
        tracing.controller = controller;
        // This reads the player that Build created earlier; if Writing ran first,
        // controller.player would still be unset.
        tracing.player = controller.player.GetComponent<PangPlayerScript>();
        tracing.gameObject.AddComponent<StudyAudioPlayer>().audioSource = tracing.gameObject.AddComponent<AudioSource>();
        tracing.writingController = TracingLetters(tracing.gameObject);
        tracing.cookieBar = CookieBar(panel);
        // The page number shows at the panel's top right.
        tracing.pageNumber = Make.Text("PageNumber", panel, 6.5f, 4.3f).gameObject.AddComponent<TextScript>();

        Make.MenuButton("WritingPrevious", panel, -6.5f, -3.8f, tracing.gameObject, "onPreviousButtonPressed", "<");
        // Only the next button is kept on the handler; the previous button is not stored.
        tracing.buttonRight = Make.MenuButton("WritingNext", panel, 6.5f, -3.8f, tracing.gameObject, "onNextButtonPressed", ">").gameObject;
        Make.MenuButton("Speak", panel, 6.5f, 0, tracing.gameObject, "onSpeakPressed");
        return panel;
    }

    /// <summary>
    /// The 24 letter shapes in writing-id order, each a shown letter with its strokes as children and
    /// each stroke its dots.
    /// </summary>
    static WritingKoreanControllerScript TracingLetters(GameObject tracing)
    {
        WritingKoreanControllerScript letters = Make.Add<WritingKoreanControllerScript>("TracingLetters", tracing);
        // JamoShapes.Letters and JamoShapes.Strokes are read by the same index, so Strokes needs
        // an entry for each letter.
        for (int i = 0; i < JamoShapes.Letters.Length; i++)
        {
            // Each letter becomes a text object named after its letter, and its strokes become its
            // children.
            GameObject letter = Make.Text("Jamo " + JamoShapes.Letters[i], letters.gameObject, 0, 0, JamoShapes.Letters[i]).gameObject;
            letter.AddComponent<WritingJamoScript>();
            int[][] strokes = JamoShapes.Strokes[i];
            for (int s = 0; s < strokes.Length; s++)
            {
                GameObject stroke = Make.Add<WritingLineScript>("Stroke" + (s + 1), letter).gameObject;
                // Each stroke array is flat x, y pairs read two at a time, so it must hold an even
                // count.
                for (int d = 0; d < strokes[s].Length; d += 2)
                {
                    // Coordinates are tenths of a unit local to the stroke. For example, the pair
                    // 15, -20 puts the dot at (1.5, -2.0).
                    GameObject dot = Make.Sprite("Dot", stroke, strokes[s][d] / 10f, strokes[s][d + 1] / 10f).gameObject;
                    CircleCollider2D area = dot.AddComponent<CircleCollider2D>();
                    area.radius = DOT_RADIUS;
                    // A trigger, so a dot notices the player passing over it without stopping it.
                    area.isTrigger = true;
                    dot.AddComponent<WritingDotScript>();
                }
            }
        }
        return letters;
    }

    static CookieStatusBarScript CookieBar(GameObject parent)
    {
        // The cookie bar sits at the panel's top left, at y 4.3 beside the page number, with its
        // own AudioSource.
        CookieStatusBarScript bar = Make.Add<CookieStatusBarScript>("CookieBar", parent, -3.25f, 4.3f);
        bar.gameObject.AddComponent<AudioSource>();
        bar.strawberryClip = Make.Sound("Strawberry");
        bar.writingIcon = new Texture2D { name = "WritingIcon" };
        bar.emptyProgressBar = new Texture2D { name = "EmptyBar" };
        bar.fullProgressBar = new Texture2D { name = "FullBar" };
        return bar;
    }

    static GameFinishPopUpScript FinishPopUp(GameObject main)
    {
        GameFinishPopUpScript popUp = Make.Button<GameFinishPopUpScript>("FinishPopUp", main, 0, 0, 8f, 6f);
        // Sets the world position after the button was placed. The z of -1 puts the pop-up nearer
        // the default camera than objects at z 0.
        popUp.transform.position = new Vector3(0, 0, -1);
        popUp.textTitle = Make.Add<TextScript>("FinishTitle", popUp.gameObject, 0, 1.5f);
        Make.Text("FinishTitleText", popUp.textTitle.gameObject, 0, 0);
        // The button text is left empty, and a TextScript on the button is stored for the pop-up
        // to fill.
        MenuButtonScript button = Make.MenuButton("FinishButton", popUp.gameObject, 0, -1.5f, main, "onFinishStagePressed", "");
        popUp.buttonText = button.gameObject.AddComponent<TextScript>();
        // Stays hidden until the stage ends.
        popUp.gameObject.SetActive(false);
        return popUp;
    }

    /// <summary>
    /// A text box: the script, its background image and its text, in that child order.
    /// </summary>
    static T Box<T>(string name, GameObject parent, float x, float y, string text = "") where T : TextBox
    {
        // Child order is fixed: the image child comes first, then the text child.
        T box = Make.Add<T>(name, parent, x, y);
        Make.Sprite(name + "Image", box.gameObject, 0, 0);
        Make.Text(name + "Text", box.gameObject, 0, 0, text);
        return box;
    }

    /// <summary>
    /// A shortcut for plain TextBox boxes with empty text.
    /// </summary>
    static TextBox Box(string name, GameObject parent, float x, float y)
    {
        return Box<TextBox>(name, parent, x, y);
    }
}
