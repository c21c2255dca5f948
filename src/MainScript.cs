/*
 * Abstract base for a scene's main controller. At Start it registers itself with SHLIAP and
 * UserDataScript, then runs the subclass's init with game time frozen by Time.timeScale 0,
 * restoring 1 afterwards. The gameKind code, set by subclasses, selects how onFailStage ends a
 * stage. Game kinds go to the overridable failGameStage, while the two study kinds record a failed
 * study result. Study results take the current stage from WorldData and the elapsed time from the
 * shared timer.
 */
using UnityEngine;

public abstract class MainScript : MonoBehaviour
{

    /// <summary>
    /// onFailStage matches on these values; a subclass sets gameKind to one of them.
    /// </summary>
    public const int GAME_KIND_DRAG = 0;
    public const int GAME_KIND_HANGMAN = 1;
    public const int GAME_KIND_JUMP = 2;
    public const int GAME_KIND_STUDY_JAMO = 3;
    public const int GAME_KIND_STUDY_WORD = 4;
    public const int GAME_KIND_MATCH = 5;

    protected int gameKind;
    protected bool isFinished;

    public TimerScript timer;

    public SceneChangeButton sceneButton;

    private void Start()
    {
        onStart();
    }

    protected void onStart()
    {
        // With timeScale at 0 during init, time-scaled updates such as FixedUpdate do not advance
        // until onLoadingFinished sets it back to 1.
        onLoadingBegins();
        {
            SHLIAP.setMainObject(this);
            UserDataScript.setMainScript(this);
            init();
        }
        onLoadingFinished();
    }

    public int getGameKind()
    {
        return gameKind;
    }

    public bool isGameFinished()
    {
        return isFinished;
    }

    protected abstract void init();

    public void onLoadingBegins()
    {
        Time.timeScale = 0;
    }

    public void onLoadingFinished()
    {
        Time.timeScale = 1;
    }

    protected void stopTimer()
    {
        timer.setRunning(false);
    }

    protected void startTimer()
    {
        timer.setRunning(true);
    }

    protected float getLastTime()
    {
        return timer.getLastTime();
    }

    public void onFailStage()
    {
        // Any gameKind outside the six constants does nothing.
        switch (gameKind)
        {
            case (GAME_KIND_DRAG):
            case (GAME_KIND_HANGMAN):
            case (GAME_KIND_JUMP):
            case (GAME_KIND_MATCH):
                failGameStage();
                break;
            case (GAME_KIND_STUDY_JAMO):
            case (GAME_KIND_STUDY_WORD):
                failStudyStage();
                break;
            default:
                break;
        }
    }
    #region virtual
    protected virtual void onGooglePlayLoggedIn()
    {
    }

    protected virtual void failGameStage()
    {
    }
    #endregion
    protected void clearStudyStage()
    {
        WorldData worldData = WorldData.getInstance();
        Stage stage = worldData.getCurrentStageForType(Stage.DEFAULT);
        // The int cast truncates the elapsed time, e.g. 12.9 is recorded as 12; true marks the
        // stage as cleared.
        UserDataScript.getUserData()
            .onFinishStudyStage(worldData.getCurrentStageName(), worldData.getCurrentGameMap().GameMapId, worldData.CurrentStageNumberInGameMap, true, (int)timer.getTimePassed(), stage.StageId);
    }

    protected void failStudyStage()
    {
        WorldData worldData = WorldData.getInstance();
        Stage stage = worldData.getCurrentStageForType(Stage.DEFAULT);
        // Same record as clearStudyStage but with false for not cleared.
        UserDataScript.getUserData()
            .onFinishStudyStage(worldData.getCurrentStageName(), worldData.getCurrentGameMap().GameMapId, worldData.CurrentStageNumberInGameMap, false, (int)timer.getTimePassed(), stage.StageId);
    }
}
