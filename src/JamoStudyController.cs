/*
 * Drives the jamo study scene. init picks the stage from the shared WorldData singleton and shows
 * the basic study screen. setGameState then switches between the basic, writing and
 * listen-and-repeat screens by toggling which root objects are active. The other scene scripts
 * read titles, jamo strings, writing ids and the English script through the public getters, all of
 * which rely on the currentStage set in init. onClear marks the finish pop-up and calls the
 * inherited clearStudyStage, and onFinishStagePressed returns to the game map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class JamoStudyController : MainScript {

    /// <summary>
    /// Study kinds returned by getStudyKind and compared by other scripts; the same values choose
    /// studyKindForTest in the inspector.
    /// </summary>
    public const int STUDY_KIND_CONSONANT = 0;
    public const int STUDY_KIND_VOWEL = 1;
    public const int STUDY_KIND_PATCHIM = 2;

    private const int NUMBER_OF_WRITINGS = 5;
    
    /// <summary>
    /// Screen states handled by setGameState and kept in gameState.
    /// </summary>
    private const int STATE_STUDY_BASIC = 0;
    private const int STATE_STUDY_WRITING = 1;
    private const int STATE_STUDY_LISTEN_AND_REPEAT = 2;

    public SceneChangeButton sceneButton;
    public GameObject player;
    public GameObject studyBasic;
    public GameObject studyWriting;
    public GameObject studySung;
    public GameFinishPopUpScript finishPopUp;
    /// <summary>
    /// Read only when WorldData does not report a correct play; selects which stage type to load.
    /// </summary>
    public int studyKindForTest;

    private int gameState;
    private String moumString;
    private Stage currentStage;
    /// <summary>
    /// Built by the first getCurrentWritings call and returned unchanged afterwards.
    /// </summary>
    private List<int> currentWritings;

    private GameObject currentScene2;    

	protected override void init () {
        gameKind = GAME_KIND_STUDY_JAMO;

        WorldData worldData = WorldData.getInstance();
        // A correct play always requests the current consonant-type stage; the vowel and
        // final-consonant types are reached only through studyKindForTest.
        if (worldData.IsCorrectPlay)
        {
            currentStage = worldData.getCurrentStageForType(Stage.TYPE_JAUM);
        }
        else {
            switch (studyKindForTest)
            {
                case STUDY_KIND_CONSONANT:
                    currentStage = worldData.getCurrentStageForType(Stage.TYPE_JAUM);
                    break;
                case STUDY_KIND_VOWEL:
                    currentStage = worldData.getCurrentStageForType(Stage.TYPE_MOUM);
                    break;
                case STUDY_KIND_PATCHIM:
                    currentStage = worldData.getCurrentStageForType(Stage.TYPE_BATCHIM);
                    break;
            }
        }

        // Every load opens on the basic study screen.
        setGameState(STATE_STUDY_BASIC);
	}

    /// <summary>
    /// Maps the stage title to a study kind by exact comparison with the three titles below; any
    /// other title falls back to the consonant kind.
    /// </summary>
    public int getStudyKind() {
        String titleForStage = currentStage.StageTitle;

        if (titleForStage.Equals("자음"))
        {
            return STUDY_KIND_CONSONANT;
        }
        else if (titleForStage.Equals("모음"))
        {
            return STUDY_KIND_VOWEL;
        }
        else if (titleForStage.Equals("받침"))
        {
            return STUDY_KIND_PATCHIM;
        }

        return STUDY_KIND_CONSONANT;
    }

    public String getCurrentTitle() {
        return currentStage.StageTitle;
    }

    private List<Study> getCurrentStudies() {
        return currentStage.Studies;
    }

    /// <summary>
    /// The final-consonant kind takes its studies from the stage after the current one in the map,
    /// while every other kind uses the current stage.
    /// </summary>
    public List<Study> getStageStudies() {
        switch(getStudyKind()) {
            case STUDY_KIND_CONSONANT:
                return getCurrentStudies();
            case STUDY_KIND_VOWEL:
                return getCurrentStudies();
            case STUDY_KIND_PATCHIM:
                return getNextStudies();
            default:
                return getCurrentStudies();
        }
    }

    private List<Study> getNextStudies() {
        WorldData worldData = WorldData.getInstance();
        // Indexes the current map's stage list at the current stage number plus one, so the
        // current stage must not be the last one in the map.
        return worldData.getCurrentGameMap().Stages[worldData.CurrentStageNumberInGameMap + 1].Studies;
    }

    public List<String> getCurrentJamoStrings() {
        List<String> stringToReturn = new List<String>();

        // Produces one string per study of the current stage, in stage order.
        foreach (Study currentStudy in currentStage.Studies)
        {
            stringToReturn.Add(currentStudy.getKorean());
        }

        return stringToReturn;
    }

    public List<String> getNextBatchimStrings()
    {
        WorldData worldData = WorldData.getInstance();

        List<String> stringToReturn = new List<String>();
        Stage nextStage = worldData.getCurrentGameMap().Stages[worldData.CurrentStageNumberInGameMap + 1];

        foreach (Study nextStudy in nextStage.Studies)
        {
            stringToReturn.Add(nextStudy.getKorean());
        }

        return stringToReturn;
    }

    public String getPreviousMoumString()
    {
        WorldData worldData = WorldData.getInstance();

        // Joins the Korean text of every study in the preceding stage. Returns null when the
        // current stage number is 0, since there is no earlier stage.
        if (worldData.CurrentStageNumberInGameMap >= 1) {
            StringBuilder stringBuilder = new StringBuilder();

            Stage previousStage = worldData.getCurrentGameMap().Stages[worldData.CurrentStageNumberInGameMap-1];

            foreach (Study previousStudy in previousStage.Studies)
            {
                stringBuilder.Append(previousStudy.getKorean());
            }

            return stringBuilder.ToString();
        }

        return null;
    }

    public List<int> getCurrentWritings() {
        // Filled once and cached, so later calls return the same list. getStudyKind only yields
        // the three kinds listed, so the writing id of every study in the current stage is
        // collected.
        if (currentWritings == null)
        {
            currentWritings = new List<int>();

            switch (getStudyKind())
            {
                case STUDY_KIND_CONSONANT:
                case STUDY_KIND_VOWEL:
                case STUDY_KIND_PATCHIM:
                    foreach (Study currentStudy in currentStage.Studies)
                    {
                        currentWritings.Add(currentStudy.getWritingId());
                    }
                    break;
            }
        }

        return currentWritings;
    }

	/** 
     * goToScene1 : 기본 음소 학습 화면으로 전환한다.
     */
	public void goToScene1() {
        setGameState(STATE_STUDY_BASIC);
	}

    public void goToSceneWriting() {
        setGameState(STATE_STUDY_WRITING);
    }

	/** 
     * goToScene2 : 듣고 따라하기 화면으로 전환한다.
     */
	public void goToScene2() {
        setGameState(STATE_STUDY_LISTEN_AND_REPEAT);
	}

    /// <summary>
    /// Leaves exactly one of the three screen roots active for the known states. The player is
    /// shown on the writing and listen-and-repeat screens and hidden on the basic one. Any other
    /// value only updates gameState.
    /// </summary>
    void setGameState(int stateToSet) {
        gameState = stateToSet;

        switch (gameState) {
            case STATE_STUDY_BASIC:
                player.SetActive(false);
                studyBasic.SetActive(true);
                studyWriting.SetActive(false);
                studySung.SetActive(false);
                break;
            case STATE_STUDY_WRITING:
                player.SetActive(true);
                studyBasic.SetActive(false);
                studyWriting.SetActive(true);
                studySung.SetActive(false);
                break;
            case STATE_STUDY_LISTEN_AND_REPEAT:
                player.SetActive(true);
                studyBasic.SetActive(false);
                studyWriting.SetActive(false);
                studySung.SetActive(true);
                break;
        }
    }

    public void onClear() {
        // The pop-up is switched to its study-finished state before the inherited stage clearing
        // runs.
        finishPopUp.setStudyFinished();
        clearStudyStage();
    }

    public String getEnglishScript() {
        return WorldData.getInstance().getCurrentEnglishScript(currentStage);
    }

    /// <summary>
    /// Reached by name through SendMessage, as MenuButtonScript does with methodOnPressed.
    /// </summary>
    void onFinishStagePressed()
    {
        this.sceneButton.goToGameMap();
    }
}
