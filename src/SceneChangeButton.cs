using UnityEngine;

/// <summary>
/// Button that loads the scene set by setSceneToGo when pressed; the go and retry methods load
/// their scene at once. Scene numbers are the build order of the scene table.
/// </summary>
public class SceneChangeButton : TextNonDirectionPressButton
{
    public const int SCENE_GAME_MAP = 1;
    public const int SCENE_WORLD_MAP = 2;
    public const int SCENE_JAMO_STUDY = 3;
    public const int SCENE_WORD_STUDY = 4;
    public const int SCENE_HANGMAN = 5;
    public const int SCENE_WORD_GAME = 6;
    public const int SCENE_MATCH_GAME = 7;
    public const int SCENE_DRAG_GAME = 8;
    public const int SCENE_CHALLENGE = 9;
    public const int SCENE_MAIN = 10;

    /// <summary>
    /// True while the game stage being played was started again from its own lose pop-up; a stage
    /// started from the maps clears it. Static, so the loaded game scene can still read it.
    /// </summary>
    public static bool hasRetried;

    /// <summary>
    /// Set in the scene for a button that is tapped, or by setSceneToGo.
    /// </summary>
    public int sceneToGo;

    public void setSceneToGo(int sceneToGoInput)
    {
        sceneToGo = sceneToGoInput;
    }

    protected override void onButtonPressed()
    {
        Application.LoadLevel(sceneToGo);
    }

    private void goToScene(int sceneInput)
    {
        setSceneToGo(sceneInput);
        Application.LoadLevel(sceneToGo);
    }

    public void goToGameMap()
    {
        goToScene(SCENE_GAME_MAP);
    }

    public void goToWorldMap()
    {
        goToScene(SCENE_WORLD_MAP);
    }

    public void goToMain()
    {
        goToScene(SCENE_MAIN);
    }

    public void goToChallenge()
    {
        goToScene(SCENE_CHALLENGE);
    }

    /// <summary>
    /// A fresh start of a stage's scene, so the run does not count as retried.
    /// </summary>
    public void goStageFromWorldMap(int sceneInput)
    {
        hasRetried = false;
        goToScene(sceneInput);
    }

    public void retryDragGame()
    {
        retry(SCENE_DRAG_GAME);
    }

    public void retryHangman()
    {
        retry(SCENE_HANGMAN);
    }

    public void retryWordGame()
    {
        retry(SCENE_WORD_GAME);
    }

    public void retryMatchGame()
    {
        retry(SCENE_MATCH_GAME);
    }

    private void retry(int sceneInput)
    {
        hasRetried = true;
        goToScene(sceneInput);
    }
}
