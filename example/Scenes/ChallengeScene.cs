using UnityEngine;

/// <summary>
/// Scene 9: the challenge screen. One row per game (hangman, jump, match, drag) and one column per
/// level; each holds the button that starts the ranked run ("Play Hangman 1") and the button that
/// shows its leaderboard ("Board Hangman 1"). The leaderboard panel sits on the right; Back goes to
/// the daily lesson screen.
/// </summary>
public static class ChallengeScene
{
    static readonly string[] GAMES = { "Hangman", "WordGame", "MatchGame", "DragGame" };
    const int LEVELS = 3;

    public static void Build()
    {
        ChallengeMainScript main = Make.Controller<ChallengeMainScript>("Challenge");

        GameObject buttons = Make.Object("RankButtons", main.gameObject);
        Sprite normal = Make.Art("Board");
        Sprite gray = Make.Art("BoardGray");
        for (int game = 0; game < GAMES.Length; game++)
        {
            for (int level = 0; level < LEVELS; level++)
            {
                string name = GAMES[game] + " " + (level + 1);
                float x = -7.2f + 2.8f * level;
                float y = 2.5f - 1.5f * game;

                ChallengeRankGameButton play = Make.Button<ChallengeRankGameButton>("Play " + name, buttons, x - 0.65f, y, 1.2f, 1f, name);
                play.mainObject = main.gameObject;
                play.methodOnPressed = "onRankGamePressed";
                play.rankGameNumber = game * LEVELS + level;

                RankGameButtonScript board = Make.Button<RankGameButtonScript>("Board " + name, buttons, x + 0.65f, y, 1.2f, 1f);
                Make.Sprite("Board " + name + " image", board.gameObject, 0, 0, normal);
                board.leaderboardNumber = game * LEVELS + level;
                board.spriteNormal = normal;
                board.spriteGray = gray;
            }
        }

        Make.SceneButton("Back", main.gameObject, 10, "Back");
        main.leaderboardPanel = Make.Object("Leaderboard", main.gameObject, 4.5f, 0);
        Make.Text("LeaderboardTitle", main.leaderboardPanel, 0, 3, "Leaderboard");
        main.scoreHolder = Make.Add<ScoreHolderScript>("Scores", main.leaderboardPanel);
        ScoreBoard.AddLines(main.scoreHolder);
        Make.Button<LeaderboardCloseButtonScript>("LeaderboardClose", main.leaderboardPanel, 3.8f, 4, 0.8f, 0.8f, "X");
    }
}
