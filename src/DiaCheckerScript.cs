/*
 * An island button on the world map whose label shows one of three states: already cleared, ready
 * to claim, or collected stars against the required count. setDiaState sets the state and the
 * label. A press reports the state to mainObject by message. Claiming an unlocked island switches
 * it to cleared and calls onDiaRefilled on the parent WorldMapController.
 */
using UnityEngine;

public class DiaCheckerScript : MenuButtonScript {
	int mapNumber;
	bool isDiaSpent;
	bool isUnlocked;
	int maxStar;
	int currentStar;

	public void setDiaState(bool isDiaSpentInput, int maxStarInput, int currentStarInput, int 	gameMapNumber)
	{
		mapNumber = gameMapNumber;
		isDiaSpent = isDiaSpentInput;
		maxStar = maxStarInput;
		currentStar = currentStarInput;

		// Unlocked once the collected stars reach the requirement: 10 of 10 or 12 of 10 unlock,
		// but 9 of 10 does not.
		isUnlocked = maxStar <= currentStar;

		//Set Text.
		if (isDiaSpent)
		{
			GetComponentInChildren<TextMesh>().color = Color.gray;
			GetComponentInChildren<TextMesh>().text = "Cleared";
			// Each pass through this branch shrinks the font by a fifth, truncated to an int: size
			// 30 becomes 24.
			GetComponentInChildren<TextMesh>().fontSize=(int) (GetComponentInChildren<TextMesh>().fontSize * 0.8f);
		} 
		else if (isUnlocked)
		{
			GetComponentInChildren<TextMesh>().color = Color.red;
			GetComponentInChildren<TextMesh>().text = "Get";
		}
		else
		{
			GetComponentInChildren<TextMesh>().text = currentStar + " / " + maxStar;
		}
	}
	
	protected override void onButtonPressed() {
		if (isDiaSpent) {
			mainObject.SendMessage("onDiaSpentPressed");
		}
		else if (isUnlocked)
		{
			mainObject.SendMessage("onDiaNotSpentUnlockedPressed", mapNumber);
			isDiaSpent = true;

			//Set Text
			GetComponentInChildren<TextMesh>().color = Color.gray;
			GetComponentInChildren<TextMesh>().text = "Cleared";
			GetComponentInParent<WorldMapController>().onDiaRefilled();
		}
		else
		{
			// Sends the number of stars still missing: a requirement of 10 with 7 collected sends
			// 3.
			mainObject.SendMessage("onDiaNotSpentLockedPressed", maxStar - currentStar);
		}
	}


}
