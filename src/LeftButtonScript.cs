/*
 * Relays a press and a release of this button to the player object as the inherited left-clicked
 * and left-unpressed messages.
 */
using UnityEngine;

public class LeftButtonScript : TextHorizontalDirectionButton
{
    protected override void onButtonPressed()
    {
        playerObject.SendMessage(ON_LEFT_CLICKED, SendMessageOptions.DontRequireReceiver);
    }

    protected override void onButtonUnpressed()
    {
        playerObject.SendMessage(ON_LEFT_UNPRESSED, SendMessageOptions.DontRequireReceiver);
    }
}
