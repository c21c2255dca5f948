/*
 * On press, forwards this button's rank game number to the main object's handler.
 */
using UnityEngine;

public class ChallengeRankGameButton : MenuButtonScript {
	public int rankGameNumber;
	
	protected override void onButtonPressed()
	{
		mainObject.SendMessage(methodOnPressed, rankGameNumber);
	}
}
