/*
 * A button that sends onRestartPressed, with no argument, to the game object when pressed.
 */
using UnityEngine;

public class HangmanRestartKeyScript : TextNonDirectionPressButton {
	public GameObject mainObject;

    private static string ON_RESTART_PRESSED = "onRestartPressed";

	protected override void onButtonPressed () {
		mainObject.SendMessage (ON_RESTART_PRESSED, SendMessageOptions.DontRequireReceiver);
	}
}
