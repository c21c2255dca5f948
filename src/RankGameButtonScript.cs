/*
 * Leaderboard tab button. Pressing it highlights this tab, greys its siblings, and asks the parent
 * ChallengeMainScript to show the leaderboard numbered by the public field.
 */
using UnityEngine;

public class RankGameButtonScript : MenuButtonScript {
	
	// Not to get it from Leaderboard No since it can be changed
	public int leaderboardNumber;
	public Sprite spriteGray;
	public Sprite spriteNormal;
	
	protected override void onButtonPressed()
	{
		setOthersGray();
		transform.GetComponentInParent<ChallengeMainScript>().onLeaderboardButtonPressed(leaderboardNumber);
	}
	
	private void setOthersGray()
	{
		if(spriteGray != null)
		{
			// This search also returns this button, so the Equals check restores it to normal
			// while all the others turn grey. Greying is skipped entirely when no grey sprite is
			// assigned.
			foreach(RankGameButtonScript everyRankButton in transform.parent.GetComponentsInChildren<RankGameButtonScript>())
			{
				if(everyRankButton.Equals(this))
				{
					everyRankButton.setGray(false);	
				} else
				{
					everyRankButton.setGray(true);	
				}
			}
		}
	}
	
	public void setGray(bool isGrayInput)
	{
		if(isGrayInput)
			GetComponentInChildren<SpriteRenderer>().sprite = spriteGray;
		else
			GetComponentInChildren<SpriteRenderer>().sprite = spriteNormal;
	}
}
