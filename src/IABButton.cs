/*
 * When pressed, sends itemId to the configured method on mainObject if one is set; a missing
 * receiver is ignored.
 */
using UnityEngine;

public class IABButton : MenuButtonScript {
	public string itemId;

	protected override void onButtonPressed() {
		if(mainObject != null)
		{
			mainObject.SendMessage(methodOnPressed, itemId, SendMessageOptions.DontRequireReceiver);
		}
	}
}
