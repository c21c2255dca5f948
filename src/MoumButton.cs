/*
 * Sends onMoumPressed to mainObject with this button as the argument. DontRequireReceiver stops a
 * missing handler from logging an error.
 */
using UnityEngine;

public class MoumButton : TextNonDirectionPressButton {

    private const string ON_MOUM_PRESSED = "onMoumPressed";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_MOUM_PRESSED, this, SendMessageOptions.DontRequireReceiver);
    }
}
