/*
 * One island on the world map. setIsland stores its map number, label and on/off state, then
 * either primes the child DiaCheckerScript or hides it. A press records the map number as current
 * in WorldData and sends mainObject the locked or unlocked event.
 */
using UnityEngine;

public class GameIslandScript : TextNonDirectionPressButton
{
	public const string ON_GAME_MAP_STAGE_CLICKED_LOCKED = "onGameMapStageClickedLocked";
	public const string ON_GAME_MAP_STAGE_CLICKED_UNLOCKED = "onGameMapStageClickedUnlocked";

	public GameObject mainObject;
	bool isOn;

	public int GameMapNumber
	{
		get
		{
			return gameMapNumber;
		}
	}
	int gameMapNumber;
	bool isIslandSet = false;

	DiaCheckerScript diaChecker;

	protected override void init()
	{
		base.init();
	}

	public void setIsland(int idInput, string textInput, bool isOn, bool isDiaSpent, int maxStar, int currentStar)
	{
		isIslandSet = true;

		gameMapNumber = idInput;
		setText(textInput);
		setGameMapOnOff(isOn);
		diaChecker = GetComponentInChildren<DiaCheckerScript>();
		if (isOn)
		{
			diaChecker.setDiaState(isDiaSpent, maxStar, currentStar, gameMapNumber);
		}
		else
		{
			diaChecker.gameObject.SetActive(false);
		}
	}

	public bool isSet()
	{
		return isIslandSet;
	}

	public void
	setGameMapOn(int maxStarInput)
	{
		setGameMapOnOff(true);
		diaChecker.gameObject.SetActive(true);
		// Uses the diaChecker found by setIsland, so setIsland must run first. The checker
		// restarts unspent with zero stars, so its label reads 0 / max.
		diaChecker.setDiaState(false, maxStarInput, 0, gameMapNumber);
	}
	void setGameMapOnOff (bool isOnInput)
	{
		isOn = isOnInput;
		// GetComponentsInChildren includes this object itself, so index 1 is the second renderer
		// in hierarchy order. That renderer shows only while the island is off.
		GetComponentsInChildren<SpriteRenderer>()[1].enabled = !isOn;
	}

	protected override void onButtonPressed ()
	{
		WorldData.getInstance().setCurrentGameMap(gameMapNumber);

		if (isOn) {
			mainObject.SendMessage(ON_GAME_MAP_STAGE_CLICKED_UNLOCKED, gameMapNumber);
		} else {
			mainObject.SendMessage(ON_GAME_MAP_STAGE_CLICKED_LOCKED, gameMapNumber);
		}
	}



}
