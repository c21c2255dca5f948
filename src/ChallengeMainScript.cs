using UnityEngine;

/// <summary>
/// Challenge screen (scene 9): starts ranked runs of the games and shows their leaderboards.
/// Rank game number n plays game n / 3 (hangman, jump, match, drag) at level n % 3 (the words of
/// maps 0 to 1, 0 to 3 or 0 to 5) and reports to the leaderboard that leaderboard button n shows.
/// The scene hands it:
/// - leaderboardPanel: the board, hidden until a leaderboard button is pressed; it holds
///   scoreHolder and a LeaderboardCloseButtonScript.
/// - scoreHolder: the ScoreHolderScript with the board's lines.
/// - the RankGameButtonScripts (leaderboardNumber n) and the LeaderboardCloseButtonScript sit below
///   this object; the ChallengeRankGameButtons (rankGameNumber n) have mainObject this object and
///   methodOnPressed "onRankGamePressed".
/// - sceneButton (MainScript's).
/// </summary>
public class ChallengeMainScript : MainScript
{
    private const string LEADERBOARD_ID_PREFIX = "rank_";
    private const int LEVELS_PER_GAME = 3;
    private const int FIRST_RANK_MAP = 0;

    /// <summary>
    /// Indexed by n / LEVELS_PER_GAME and by n % LEVELS_PER_GAME.
    /// </summary>
    private static readonly int[] GAME_SCENES = { SceneChangeButton.SCENE_HANGMAN, SceneChangeButton.SCENE_WORD_GAME, SceneChangeButton.SCENE_MATCH_GAME, SceneChangeButton.SCENE_DRAG_GAME };
    private static readonly int[] LEVEL_LAST_MAPS = { 1, 3, 5 };

    public GameObject leaderboardPanel;
    public ScoreHolderScript scoreHolder;

    protected override void init()
    {
        leaderboardPanel.SetActive(false);
    }

    private string getLeaderboardId(int leaderboardNumber)
    {
        return LEADERBOARD_ID_PREFIX + leaderboardNumber;
    }

    public void onLeaderboardButtonPressed(int leaderboardNumber)
    {
        leaderboardPanel.SetActive(true);
        scoreHolder.loadLeaderboardScores(getLeaderboardId(leaderboardNumber));
    }

    public void onLeaderboardExitButtonPressed()
    {
        leaderboardPanel.SetActive(false);
    }

    /// <summary>
    /// Starts a ranked run; GameMainScript turns the last map (1, 3 or 5) into the score multiplier.
    /// </summary>
    private void onRankGamePressed(int rankGameNumber)
    {
        GameMainScript.setRankGame(FIRST_RANK_MAP, LEVEL_LAST_MAPS[rankGameNumber % LEVELS_PER_GAME]);
        GameMainScript.setCurrentLeaderboard(getLeaderboardId(rankGameNumber));
        sceneButton.goStageFromWorldMap(GAME_SCENES[rankGameNumber / LEVELS_PER_GAME]);
    }
}
