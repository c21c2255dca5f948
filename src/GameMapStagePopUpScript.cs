/*
 * A stage pop-up. When the player's movement on the map finishes, it becomes active and shows
 * either its game views or its study views. setGameType chooses which of the two start buttons is
 * visible. Background presses reach the base handler only while the random game slot is idle.
 */
using UnityEngine;

public class GameMapStagePopUpScript : PopUpBackgroundButtonScript {

	public TextScript textTitle;
	public TextScript textScript;

	public GameObject gameViews;
	public GameObject studyViews;

	public RandomGameSlotScript slot;
	public GameObject startButtonForWord;
	public GameObject startButtonForHangul;

	void setMode (bool isGameInput)
	{
		if (isGameInput)
		{
			gameViews.SetActive(true);
			studyViews.SetActive(false);

		}
		else 
		{
			gameViews.SetActive(false);
			studyViews.SetActive(true);
		}
	}

	public void setGameType (int gameType)
	{
		switch (gameType)
		{
		// Type 1 shows the Hangul start button and type 0 the word one. Any other value leaves
		// both buttons as they were.
		case 1:
			startButtonForWord.SetActive(false);
			startButtonForHangul.SetActive(true);
			break;
		case 0:
			startButtonForWord.SetActive(true);
			startButtonForHangul.SetActive(false);
			break;
		}
	}

	public void setStageTexts (string titleInput, string scriptInput)
	{
		textTitle.setText(titleInput);
		textScript.setText(scriptInput);
	}

	public void onPlayerMovementFinished (bool isGame)
	{
		Debug.Log("OnPlayerMovementFinished()");
		setActive(true);
		setMode(isGame);
	}

	protected override void onButtonPressed ()
	{
		switch (slot.getState())
		{
		case RandomGameSlotScript.STATE_SLOT_NONE:
			base.onButtonPressed();
			break;
		case RandomGameSlotScript.STATE_SLOT_ROLL:
			break;
		// While the slot is rolling, stopping or exiting, presses are ignored.
		case RandomGameSlotScript.STATE_SLOT_STOP:
			break;
		case RandomGameSlotScript.STATE_SLOT_EXIT:
			break;
		default:
			break;
		}

	}
}
