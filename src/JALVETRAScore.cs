/*
 * Packs a score, a badge number and a country number into one long leaderboard value, and unpacks
 * it again when read. The layout is score × 10^9 + badge × 10^7 + country × 10^4. For example,
 * score 12, badge 3 and country 45 give 12,030,450,000. Badge must stay within 0–99 and country
 * within 0–999, or they spill into the next field and do not decode back unchanged.
 */
using UnityEngine;

public class JALVETRAScore {
	
	#region system
	private long score;
	private int badgeNumber;
	private int countryNumber;
	private int rank;
	
	// Score divider	
	private const int  SCORE_PART_SCORE_DIVIDER 		= 9;
	private const int  SCORE_PART_BADGE_DIVIDER_BEGINS 	= 9;
	private const int  SCORE_PART_BADGE_DIVIDER_ENDS 	= 7;
	private const int  SCORE_PART_COUNTRY_DIVIDER_BEGINS 	= 7;
	private const int  SCORE_PART_COUNTRY_DIVIDER_ENDS 	= 4;
	
	public const int RANK_NULL_FOR_UPLOAD = 0;

	private const int TEN_TO_GET_POWER = 10;
	// To use PROPERTY_TYPE when reading from leaderboard
	public const int PROPERTY_BADGE = 0;
 	public const int PROPERTY_COUNTRY = 1;
 	
	#endregion system
	
	#region methods
	public JALVETRAScore(long scoreInput, int badgeNumberInput, int countryNumberInput, int rankInput)
	{
		score = scoreInput;
		badgeNumber = badgeNumberInput;
		countryNumber = countryNumberInput;
		rank = rankInput;
		Debug.Log("JALVETRAScore-score: "+score+"  badgeNumber: "+badgeNumber+"  countryNumber: "+countryNumber+"   "+rank);
		Debug.Log("LeaderboardNumber: "+getLeaderboardScore());
	}
	
	public JALVETRAScore(long leaderboardNumber, int rankInput)
	{
		// The decode reverses the packing. Using 12,030,450,000: the score is 12,030,450,000 /
		// 10^9 = 12. The badge is (value % 10^9) / 10^7 = 30,450,000 / 10^7 = 3. The country is
		// (value % 10^7) / 10^4 = 450,000 / 10^4 = 45.
		score = leaderboardNumber / (long)Mathf.Pow(TEN_TO_GET_POWER, SCORE_PART_SCORE_DIVIDER);
		badgeNumber = getPropertyNumber(leaderboardNumber, SCORE_PART_BADGE_DIVIDER_BEGINS, SCORE_PART_BADGE_DIVIDER_ENDS);
		countryNumber = getPropertyNumber(leaderboardNumber, SCORE_PART_COUNTRY_DIVIDER_BEGINS, SCORE_PART_COUNTRY_DIVIDER_ENDS);
		rank = rankInput;
	}
	
	public long Score
	{
		get { 
			return score;
		}
	}
	
	public int BadgeNumber
	{
		get { 
			return badgeNumber;
		}
	}
	
	public int CountryNumber
	{
		get { 
			return countryNumber;
		}
	}
	
	public int Rank
	{
		get { 
			return rank;
		}
	}
	
	private int getPropertyNumber(long wholeScoreInput, int numBegins, int numEnds)
	{
		// Returns -1 when the digit window starts above the 19th digit or spans more than 9
		// digits.
		if(numBegins > 19 || numBegins - numEnds > 9 )
			return -1;
			
		// The modulo drops every digit from position numBegins upward. The division then drops the
		// digits below numEnds, which leaves only the field between them.
		long dividedScoreByBegins = wholeScoreInput % (int)Mathf.Pow(TEN_TO_GET_POWER, numBegins);
		int propertyNumber = (int)(dividedScoreByBegins / Mathf.Pow(TEN_TO_GET_POWER, numEnds));
		
		return propertyNumber;
	}
	
	public long getLeaderboardScore ()
	{
		// The score goes into the digits from 10^9 up. The two property fields fill the lower
		// digits, and the last four digits stay zero.
		long leaderboardScore = score * (long)Mathf.Pow(TEN_TO_GET_POWER, SCORE_PART_SCORE_DIVIDER);
		leaderboardScore += getPropertyNumberForLeaderboard(PROPERTY_BADGE, badgeNumber);
		leaderboardScore += getPropertyNumberForLeaderboard(PROPERTY_COUNTRY, countryNumber);
		return leaderboardScore;
	}
	
	/// <summary>
	/// Shifts a property number to its field: badges multiply by 10^7 and countries by 10^4. Any
	/// other type adds 0.
	/// </summary>
	private long getPropertyNumberForLeaderboard(int propertyTypeInput, int numberInput)
	{
		switch (propertyTypeInput)
		{
			case PROPERTY_BADGE:
				return numberInput * (long)Mathf.Pow(TEN_TO_GET_POWER, SCORE_PART_BADGE_DIVIDER_ENDS);
			case PROPERTY_COUNTRY:
				return numberInput * (long)Mathf.Pow(TEN_TO_GET_POWER, SCORE_PART_COUNTRY_DIVIDER_ENDS);
			default:
				return 0;
		}
	}
	#endregion methods
}
