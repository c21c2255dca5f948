using UnityEngine;

/// <summary>
/// Leaderboard list: loads a board's scores and shows one per line, best rank first. The scene
/// gives the lines (scoreLines) in display order.
/// </summary>
public class ScoreHolderScript : MonoBehaviour
{
    public ScoreLineScript[] scoreLines;

    /// <summary>
    /// Fills the lines with the board's scores, best first; lines beyond the scores are hidden.
    /// </summary>
    public void loadLeaderboardScores(string leaderboardId)
    {
        Social.LoadScores(leaderboardId, scores => {
            for (int i = 0; i < scoreLines.Length; i++)
            {
                if (i < scores.Length)
                {
                    scoreLines[i].gameObject.SetActive(true);
                    // The board keeps score, badge and country packed in one number;
                    // JALVETRAScore splits them again.
                    scoreLines[i].setScoreLine(new JALVETRAScore(scores[i].value, scores[i].rank), scores[i].userID);
                }
                else
                {
                    scoreLines[i].gameObject.SetActive(false);
                }
            }
        });
    }
}
