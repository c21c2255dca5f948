/*
 * Press handler that forwards the press to the assigned object as onPopUpClicked, without
 * requiring a receiver.
 */
using UnityEngine;

public class PopUpButtonScript : TextNonDirectionPressButton {
    const string ON_POP_UP_CLICKED = "onPopUpClicked";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_POP_UP_CLICKED, SendMessageOptions.DontRequireReceiver);
    }
}
