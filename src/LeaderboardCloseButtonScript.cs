/*
 * Pressing notifies the parent ChallengeMainScript to close the leaderboard.
 */
using UnityEngine;

public class LeaderboardCloseButtonScript : MenuButtonScript {

	protected override void onButtonPressed()
	{
		GetComponentInParent<ChallengeMainScript>().onLeaderboardExitButtonPressed();
	}
}
