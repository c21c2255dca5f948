/*
 * Forwards each press and release of this button to playerObject as two named messages, with no
 * error if nothing receives them.
 */
using UnityEngine;

public class RightButtonScript : TextHorizontalDirectionButton {
	protected override void onButtonPressed(){
		playerObject.SendMessage(ON_RIGHT_CLICKED, SendMessageOptions.DontRequireReceiver);
	}
	
	protected override void onButtonUnpressed(){
		playerObject.SendMessage(ON_RIGHT_UNPRESSED, SendMessageOptions.DontRequireReceiver);
	}
}
