/*
 * On start, asks the required ScoreHolderScript on the same object to load the "rank_0"
 * leaderboard scores.
 */
using UnityEngine;

[RequireComponent(typeof(ScoreHolderScript))]
public class DailyLessonRankScript : MonoBehaviour {

	// Use this for initialization
	void Start() {
        init();
	}

    private void init() {
        GetComponent<ScoreHolderScript>().loadLeaderboardScores(
            "rank_0");
    }
}
