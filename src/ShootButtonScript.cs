/*
 * Sends onShootClicked to mainObject on each press, without requiring a receiver.
 */
using UnityEngine;

public class ShootButtonScript : TextNonDirectionPressButton {
	private const string ON_SHOOT_CLICKED="onShootClicked";

	public GameObject mainObject;

	protected override void onButtonPressed(){
		mainObject.SendMessage(ON_SHOOT_CLICKED, SendMessageOptions.DontRequireReceiver);
	}
}
