using UnityEngine;

/// <summary>
/// Scene 1: the stage map of the current game map. The scroller behind everything, the map that
/// holds the player and the stages ("Stage1".., made from the stage prefab), the stage pop-up with
/// its start buttons ("StartWord", "StartHangul") and its game slot ("Slot"), the notice text, and
/// the button back to the world map ("WorldMap").
/// </summary>
public static class GameMapScene
{
    public static void Build()
    {
        GameMapScript main = Make.Controller<GameMapScript>("GameMap");
        main.mapScroller = Make.Button<MapVerticalScrollButton>("MapScroller", main.gameObject, 0, 0, 18f, 10f);
        main.map = Make.Object("Map", main.gameObject);
        main.player = GameParts.Player(main.map, 0, 0, PangPlayerScript.MODE_GAME_MAP, main.gameObject);
        main.stagePrefab = StagePrefab();
        main.stagePopUp = StagePopUp(main);
        main.noticeText = Make.Text("Notice", main.gameObject, 0, 4.2f).gameObject.AddComponent<TextScript>();
        Make.SceneButton("WorldMap", main.gameObject, 2, "World");
    }

    /// <summary>
    /// A stage: its collider and title text, then the children in the order GameMapStage reads
    /// them: path, stars, icon, lock.
    /// </summary>
    static GameObject StagePrefab()
    {
        GameMapStage stage = Make.Button<GameMapStage>("Stage", null, 0, 0, 1.5f, 1.5f);
        stage.gameObject.AddComponent<MeshRenderer>();
        stage.gameObject.AddComponent<TextMesh>();
        stage.iconStudyJaum = Make.Art("IconJaum");
        stage.iconStudyMoum = Make.Art("IconMoum");
        stage.iconStudyBatchim = Make.Art("IconBatchim");
        stage.iconStudyWord = Make.Art("IconWord");
        stage.iconGameDrag = Make.Art("IconDrag");
        stage.iconGameHangman = Make.Art("IconHangman");
        stage.iconGameJump = Make.Art("IconJump");

        Make.Object("Path", stage.gameObject);
        GameObject stars = Make.Object("Stars", stage.gameObject, 0, 0.9f);
        for (int i = 0; i < 3; i++)
        {
            Make.Sprite("Star" + (i + 1), stars, (i - 1) * 0.4f, 0, Make.Art("Star"));
        }
        Make.Add<SpriteRenderer>("Icon", stage.gameObject);
        Make.Sprite("Lock", stage.gameObject, 0, 0);
        Host.Prefab(stage.gameObject);
        return stage.gameObject;
    }

    /// <summary>
    /// The pop-up lies in front of the map. Its study view holds the two start buttons, its game
    /// view the slot.
    /// </summary>
    static GameMapStagePopUpScript StagePopUp(GameMapScript main)
    {
        GameMapStagePopUpScript popUp = Make.Button<GameMapStagePopUpScript>("StagePopUp", main.gameObject, 0, 0, 10f, 7f);
        popUp.transform.position = new Vector3(0, 0, -1);
        popUp.textTitle = Make.Text("StageTitle", popUp.gameObject, 0, 2.5f).gameObject.AddComponent<TextScript>();
        popUp.textScript = Make.Text("StageScript", popUp.gameObject, 0, 1.5f).gameObject.AddComponent<TextScript>();

        popUp.studyViews = Make.Object("StudyViews", popUp.gameObject);
        popUp.startButtonForWord = StartButton("StartWord", popUp.studyViews, main);
        popUp.startButtonForHangul = StartButton("StartHangul", popUp.studyViews, main);

        popUp.gameViews = Make.Object("GameViews", popUp.gameObject);
        RandomGameSlotScript slot = Make.Button<RandomGameSlotScript>("Slot", popUp.gameViews, 0, -1.5f, 2f, 2f);
        slot.gameIcons = new Sprite[] { Make.Art("SlotHangman"), Make.Art("SlotJump"), Make.Art("SlotMatch") };
        slot.currentIcon = Make.Sprite("SlotIcon", slot.gameObject, 0, 0, slot.gameIcons[0]);
        slot.sceneButton = main.sceneButton;
        slot.gameMap = main;
        popUp.slot = slot;
        return popUp;
    }

    static GameObject StartButton(string name, GameObject parent, GameMapScript main)
    {
        GoGameButtonScript button = Make.Button<GoGameButtonScript>(name, parent, 0, -1.5f, 2f, 1f, "Start");
        button.mainObject = main.gameObject;
        return button.gameObject;
    }
}
