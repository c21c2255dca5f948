/*
 * Sends scores to the platform leaderboard through Unity's Social API. The badge and country
 * numbers are packed into one long value by JALVETRAScore, so the leaderboard stores all three.
 */
using UnityEngine;
using System.Linq;

public class JALVETRALeaderboardController : MonoBehaviour {

	#region system
	private const int SCORE_READY_ZEROS = 9;
	
	private const int TEN_TO_GET_POWER = 10;
	
	
	// To use PROPERTY_TYPE when reading from leaderboard
	public const int PROPERTY_BADGE = 0;
 	public const int PROPERTY_COUNTRY = 1;
	
	// Score divider
	private const int  SCORE_PART_SCORE_DIVIDER 		= 9;
	private const int  SCORE_PART_BADGE_DIVIDER_BEGINS 	= 9;
	private const int  SCORE_PART_BADGE_DIVIDER_ENDS 	= 7;
	private const int  SCORE_PART_COUNTRY_DIVIDER_BEGINS 	= 7;
	private const int  SCORE_PART_COUNTRY_DIVIDER_ENDS 	= 4;
		
	 
	#endregion system
	
	#region methods
	public JALVETRALeaderboardController(){}
	
	// (currentScore * 10^9) + (badgeNum * 10^7) + (countryNum * 10^4) 
	public void reportScore(JALVETRAScore jalvetraScoreInput, string boardId)
	{
		// The post result goes to onLeaderboardScorePostResult, which takes no action on success
		// or failure.
		Social.ReportScore(jalvetraScoreInput.getLeaderboardScore(), boardId, (bool success) => {
			onLeaderboardScorePostResult(success);                 
		});
	}
	
	public void reportScore(long scoreInput, int badgeNumberInput, int countryNumberInput, string boardId)
	{
		// Rank is passed as 0 because it has no meaning for an upload. JALVETRAScore names the
		// same value RANK_NULL_FOR_UPLOAD.
		JALVETRAScore submitScore = new JALVETRAScore(scoreInput, badgeNumberInput, countryNumberInput, 0);
        reportScore(submitScore, boardId);
	}
	
	
	private void onLeaderboardScorePostResult (bool success)
	{
	}
	#endregion methods
}
