/*
 * On press, sends toMainMenu to the menu object; a missing receiver raises no error.
 */
using UnityEngine;

public class ToMainMenuButton : TextNonDirectionPressButton {

	public GameObject mainMenu;

	protected override void onButtonPressed(){

		mainMenu.SendMessage ("toMainMenu", SendMessageOptions.DontRequireReceiver);
	}
}
