/*
 * A stage node on a game map. Its two set methods take a Stage from a word map or a Hangul map,
 * choose an icon, a star display, a title and a lock overlay, and remember the stage number. All
 * lookups depend on a fixed child order: path container, star group with three star objects, icon
 * image, lock sprite. A press on an unlocked node sends its stage number to the GameMapScript two
 * levels up.
 */
using UnityEngine;

public class GameMapStage : TextNonDirectionPressButton
{
	const int CHILD_PATH = 0;
	const int CHILD_STAR = 1;
	const int CHILD_IMAGE = 2;
	const int CHILD_LOCK = 3;

	const int STAR_NO_STAR_STUDY = -1;
	public Sprite iconStudyJaum;
	public Sprite iconStudyMoum;
	public Sprite iconStudyBatchim;
	public Sprite iconStudyWord;
	public Sprite iconGameDrag;
	public Sprite iconGameHangman;
	public Sprite iconGameJump;
	int stageNumber;
	bool isOn;

		public void setWordStage (Stage stageInput, int stageNumberInput, bool isOnInput)
		{
			isOn = isOnInput;

			if (stageInput.isGame())
			{
				// Game icons alternate in pairs of stage numbers: 0 and 1 give hangman, 2 and 3
				// jump, and 4 and 5 hangman again.
				if ((stageNumberInput/2)%2==0) {
					setIcon (iconGameHangman);
				} else {
					setIcon (iconGameJump);
				}
				if (isOn)
				{
					// Stars come from saved user data, keyed by the stage's index in WorldData.
					// Locked games and study stages show no stars.
					setStar (UserDataScript.getUserData().getStar(WorldData.getInstance().getStageIndex(stageInput)));
				}
				else
				{
					setStar(STAR_NO_STAR_STUDY);
				}
			}
			else
			{
				setIcon(iconStudyWord);
				setStar(STAR_NO_STAR_STUDY);
			}

			setText(stageInput.StageTitle);
			stageNumber = stageNumberInput;
			setLock(isOn);
		}

		public void setHangulStage (Stage stageInput, int stageNumberInput, bool isOnInput)
		{
			isOn = isOnInput;

			if (stageInput.isGame())
			{
				setIcon(iconGameDrag);

				if (isOn)
				{
					setStar (UserDataScript.getUserData().getStar(WorldData.getInstance().getStageIndex(stageInput)));
				}
				else
				{
					setStar(STAR_NO_STAR_STUDY);
				}
			}
			else
			{
				// Study stages pick their icon by the exact title text. Any other title falls back
				// to the Jaum icon.
				switch (stageInput.StageTitle)
				{
					case "자음":
						setIcon(iconStudyJaum);
						break;
					case "모음":
						setIcon(iconStudyMoum);
							break;
					case "받침":
						setIcon(iconStudyBatchim);
							break;
					default:
						setIcon(iconStudyJaum);
							break;
				}
				setStar(STAR_NO_STAR_STUDY);
			}
			setText(stageInput.StageTitle);
			stageNumber = stageNumberInput;
			setLock(isOn);
		}

		GameMapScript getMain ()
		{
			// Expects GameMapScript on the grandparent, so this node must sit exactly two levels
			// below it.
			return transform.parent.parent.GetComponent<GameMapScript>();
		}

		protected override void onButtonPressed ()
		{
			if (isOn)
			{
				getMain().goToStage(stageNumber);
			}
		}

	public bool isValidPath (int pathNumber)
	{
		if (pathNumber >= 0 && pathNumber < getPathChild().childCount) return true;
		return false;
	}
	public int getPathCount ()
	{
		return getPathChild().childCount;
	}

	public Transform getPathChild ()
	{
		return transform.GetChild(CHILD_PATH);
	}

	/// <summary>
	/// Turns on as many of the three star objects as the count, from the first. -1, 0 and any value
	/// outside 1 to 3 show none.
	/// </summary>
	public void setStar (int starNumberInput)
	{
		switch (starNumberInput)
		{
			case STAR_NO_STAR_STUDY:
			case 0:
				getStarSprite(0).SetActive(false);
				getStarSprite(1).SetActive(false);
				getStarSprite(2).SetActive(false);
				break;
			case 1:
				getStarSprite(0).SetActive(true);
				getStarSprite(1).SetActive(false);
				getStarSprite(2).SetActive(false);
				break;
			case 2:
				getStarSprite(0).SetActive(true);
				getStarSprite(1).SetActive(true);
				getStarSprite(2).SetActive(false);
				break;
			case 3:
				getStarSprite(0).SetActive(true);
				getStarSprite(1).SetActive(true);
				getStarSprite(2).SetActive(true);
				break;
			default:
				getStarSprite(0).SetActive(false);
				getStarSprite(1).SetActive(false);
				getStarSprite(2).SetActive(false);
				break;

		}
	}

	void setIcon (Sprite spriteInput)
	{
		transform.GetChild(CHILD_IMAGE).GetComponent<SpriteRenderer>().sprite = spriteInput;
	}

	GameObject getStarSprite (int starNumberInput)
	{
		if (starNumberInput >= 0 && starNumberInput <= 2)
			return transform.GetChild(CHILD_STAR).GetChild(starNumberInput).gameObject;
		// Indices outside 0 to 2 return null, and setStar only asks for 0 to 2.
		return null;

	}

	void setLock (bool isGameOn)
	{
		transform.GetChild(CHILD_LOCK).GetComponent<SpriteRenderer>().enabled = !isGameOn;
	}
}
