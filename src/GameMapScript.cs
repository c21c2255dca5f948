using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stage map of the current game map (scene 1): lays the map's stages out up a scrolling map,
/// walks the player to a pressed stage and opens the stage pop-up there, then starts the stage.
/// The scene hands it:
/// - map: a direct child of this object, scrolled by mapScroller; the stages are made under it
///   (named Stage1, Stage2, ...), and the player sits under it too, so that it scrolls with them.
/// - mapScroller: a MapVerticalScrollButton whose collider lies behind the stages.
/// - stagePrefab: a GameMapStage prefab (with a collider and a TextMesh for the title) whose
///   children are, in order: path, star (three star children), image (SpriteRenderer) and lock
///   (SpriteRenderer).
/// - player: PangPlayerScript with gameMode MODE_GAME_MAP, mainObject this object and a kinematic
///   Rigidbody2D.
/// - stagePopUp: the GameMapStagePopUpScript; its slot (RandomGameSlotScript) has gameMap this
///   script and sceneButton set, and its start buttons are GoGameButtonScripts with mainObject
///   this object.
/// - noticeText: a TextScript for notices such as a missing heart.
/// - sceneButton (MainScript's).
/// </summary>
public class GameMapScript : MainScript
{
    private const float STAGE_X = 1.5f;
    private const float STAGE_GAP_Y = 2.5f;
    private const float FIRST_STAGE_Y = -3f;
    private const float LAST_STAGE_Y_ON_SCREEN = 3f;

    private const int POP_UP_WORD = 0;
    private const int POP_UP_HANGUL = 1;

    private const string NOTICE_NO_HEART = "No heart left";

    public GameObject map;
    public MapVerticalScrollButton mapScroller;
    public GameObject stagePrefab;
    public PangPlayerScript player;
    public GameMapStagePopUpScript stagePopUp;
    public TextScript noticeText;

    private WorldData worldData;
    private GameMap gameMap;
    private List<GameMapStage> stages;

    protected override void init()
    {
        worldData = WorldData.getInstance();
        gameMap = worldData.getCurrentGameMap();

        stagePopUp.setPopUpActive(false);
        noticeText.setText("");

        layOutStages();
        scrollToCurrentStage();

        player.initGameMap(getStagePosition(worldData.CurrentStageNumberInGameMap));
    }

    /// <summary>
    /// One stage after another up the map, zigzagging left and right, each open or locked by the
    /// user's progress.
    /// </summary>
    private void layOutStages()
    {
        UserDataScript userData = UserDataScript.getUserData();
        stages = new List<GameMapStage>();
        for (int i = 0; i < gameMap.Stages.Count; i++)
        {
            GameObject stageObject = Instantiate(stagePrefab);
            stageObject.name = "Stage" + (i + 1);
            stageObject.transform.SetParent(map.transform);
            stageObject.transform.localPosition = new Vector3(i % 2 == 0 ? -STAGE_X : STAGE_X, getStageY(i), 0);

            GameMapStage stage = stageObject.GetComponent<GameMapStage>();
            bool isOpen = userData.isStageOpen(gameMap.GameMapId, i);
            if (gameMap.IsHangul)
            {
                stage.setHangulStage(gameMap.Stages[i], i, isOpen);
            }
            else
            {
                stage.setWordStage(gameMap.Stages[i], i, isOpen);
            }
            stages.Add(stage);
        }
    }

    private float getStageY(int stageNumber)
    {
        return FIRST_STAGE_Y + stageNumber * STAGE_GAP_Y;
    }

    /// <summary>
    /// The map scrolls down from where it starts until its last stage comes to
    /// LAST_STAGE_Y_ON_SCREEN, and opens scrolled so that the current stage is in sight.
    /// </summary>
    private void scrollToCurrentStage()
    {
        float mapStartY = map.transform.position.y;
        float scrollRange = System.Math.Max(0f, getStageY(stages.Count - 1) - LAST_STAGE_Y_ON_SCREEN);
        mapScroller.map = map;
        mapScroller.setScrollLimit(mapStartY, mapStartY - scrollRange);

        // Puts the current stage at the middle of the screen when the limits allow it.
        float scroll = System.Math.Min(System.Math.Max(getStageY(worldData.CurrentStageNumberInGameMap), 0f), scrollRange);
        map.transform.position = new Vector3(map.transform.position.x, mapStartY - scroll, map.transform.position.z);
    }

    /// <summary>
    /// The world position of a stage's point, where the player stands on it.
    /// </summary>
    public Vector3 getStagePosition(int stageNumber)
    {
        return stages[stageNumber].transform.position;
    }

    /// <summary>
    /// A pressed open stage becomes the current one and the player walks to it.
    /// </summary>
    public void goToStage(int stageNumber)
    {
        worldData.setCurrentStage(stageNumber);
        player.goGameMapStage(stageNumber);
    }

    private Stage getCurrentStage()
    {
        return gameMap.Stages[worldData.CurrentStageNumberInGameMap];
    }

    /// <summary>
    /// Opens the stage pop-up: a game on a word map shows the game view with the random game slot,
    /// which starts a normal (not ranked) run itself; every other stage shows the study view with
    /// its start button.
    /// </summary>
    public void onReachedToCurrentStageToGo()
    {
        Stage stage = getCurrentStage();
        bool isSlotGame = stage.isGame() && !gameMap.IsHangul;
        if (isSlotGame)
        {
            GameMainScript.setRankFalse();
        }

        stagePopUp.setStageTexts(stage.StageTitle, worldData.getCurrentEnglishScript(stage));
        stagePopUp.setGameType(gameMap.IsHangul ? POP_UP_HANGUL : POP_UP_WORD);
        stagePopUp.onPlayerMovementFinished(isSlotGame);
    }

    /// <summary>
    /// The start button: a letter lesson opens the jamo study, a word study stage the word study
    /// and a game stage of a Hangul map the drag game, which costs a heart.
    /// </summary>
    private void onGoGamePressed()
    {
        GameMainScript.setRankFalse();
        Stage stage = getCurrentStage();
        switch (stage.StageType)
        {
            case Stage.TYPE_JAUM:
            case Stage.TYPE_MOUM:
            case Stage.TYPE_BATCHIM:
                sceneButton.goStageFromWorldMap(SceneChangeButton.SCENE_JAMO_STUDY);
                break;
            case Stage.WORD_STUDY_TYPE:
                sceneButton.goStageFromWorldMap(SceneChangeButton.SCENE_WORD_STUDY);
                break;
            case Stage.DEFAULT:
                // Game stages of word maps start from the slot, which shows no start button.
                if (gameMap.IsHangul)
                {
                    if (UserDataScript.getUserData().canPlayGame())
                    {
                        UserDataScript.getUserData().onStartStage();
                        sceneButton.goStageFromWorldMap(SceneChangeButton.SCENE_DRAG_GAME);
                    }
                    else
                    {
                        onHeartNotEnough();
                    }
                }
                break;
        }
    }

    private void onHeartNotEnough()
    {
        noticeText.setText(NOTICE_NO_HEART);
    }
}
