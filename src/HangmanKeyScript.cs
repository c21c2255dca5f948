/*
 * A letter key that sends its text to the game object and then hides itself, so each key can be
 * used once until the keyboard is reset.
 */
using UnityEngine;

public class HangmanKeyScript : TextNonDirectionPressButton {
	public GameObject mainObject;

    private static string ON_HANGMAN_KEY_CLICKED = "onHangmanKeyClicked";

	protected override void onButtonPressed () {
		// Presses are dropped once the game has finished or while a wrong answer is being shown.
		if (!mainObject.GetComponent<HangmanTesterScript> ().isGameFinished () && !mainObject.GetComponent<HangmanTesterScript> ().IsOnWrong) {
			mainObject.SendMessage (ON_HANGMAN_KEY_CLICKED, getText (), SendMessageOptions.DontRequireReceiver);
			gameObject.SetActive (false);
		}
	}

    public void setColorGray(bool isGray) {
        if (isGray) {
            GetComponentsInChildren<SpriteRenderer> (true)[0].color = Color.gray;
        } else {
            GetComponentsInChildren<SpriteRenderer>(true)[0].color = Color.white;
        }
    }

}
