/*
 * A press sends the parameterless "onJumpClicked" message to the player object; if no receiver
 * exists, the message is ignored.
 */
using System;
using UnityEngine;

public class JumpButtonScript : TextNonDirectionPressButton
{
    private const String ON_JUMP_CLICKED = "onJumpClicked";
    
    public GameObject playerObject;

    protected override void onButtonPressed()
    {
        playerObject.SendMessage(ON_JUMP_CLICKED, SendMessageOptions.DontRequireReceiver);
    }
}
