/*
 * Forwards a press to mainObject as the onGoGamePressed message. Without options, SendMessage
 * expects a receiver on that object.
 */
using UnityEngine;

public class GoGameButtonScript : TextNonDirectionPressButton {

    private const string ON_GO_GAME_PRESSED = "onGoGamePressed";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_GO_GAME_PRESSED);
    }
}
