/*
 * Drives the end-of-stage popup. setLose, setWin and setStudyFinished each make it visible and set
 * the title and button labels; setWin also shows the winning panel with the four point values and
 * the stars, and setLose shows the losing panel. Pressing the popup does nothing in this class.
 */
using UnityEngine;

public class GameFinishPopUpScript : TextNonDirectionPressButton {
	public TextScript textTitle;
	public TextScript buttonText;
	public GameObject winResults;
	public GameObject loseResults;

	public TextScript pointNormal;
	public TextScript pointTime;
	public TextScript pointCombo;
	public TextScript pointTotal;
	public StarsHolderScript starHolder;

	protected void setActive(bool isToSet) {
		gameObject.SetActive(isToSet);
	}

	protected override void onButtonPressed() {

	}

	public void setPopUpActive(bool isOn) {
		setActive(isOn);
	}

	public void setLose() {
		setActive(true);
		loseResults.SetActive(true);
		winResults.SetActive(false);
		textTitle.setText("Lose");
		// The button reads Retry only while the user still has at least one heart; otherwise it
		// reads Next.
		if(UserDataScript.getUserData().getNumberOfHeart() > 0) {
			buttonText.setText("Retry");
		} else {
			buttonText.setText("Next");
		}
	}

	/// <summary>
	/// pointInput is the total; the others fill the normal, combo and time rows.
	/// </summary>
	public void setWin(int pointInput, int pointNormalInput, int comboPointInput, int timePointInput, int starInput) {
		setActive(true);
		loseResults.SetActive(false);
		winResults.SetActive(true);
		textTitle.setText("Win");
		buttonText.setText("Next");
		setPointText(pointInput, pointNormalInput, comboPointInput, timePointInput);
		starHolder.setStars(starInput);
	}

	private void setPointText(int pointInput, int pointNormalInput, int comboPointInput, int timePointInput) {
		pointNormal.setText("" + pointNormalInput);
		pointCombo.setText("" + comboPointInput);
		pointTime.setText("" + timePointInput);
		pointTotal.setText("" + pointInput);
	}

	/// <summary>
	/// Leaves the win and lose panels as they were and only changes the title and button text.
	/// </summary>
	public void setStudyFinished() {
		setActive(true);
		textTitle.setText("Clear");
		buttonText.setText("Next");
	}
}
