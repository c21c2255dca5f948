/*
 * Press handler that sends onNextClicked to the assigned object, which need not implement it.
 */
using UnityEngine;

public class NextButtonScript : TextNonDirectionPressButton {
    const string NEXT = "onNextClicked";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(NEXT, SendMessageOptions.DontRequireReceiver);
    }
}
