/*
 * On a press, this button sends the parameterless "onCheckSentencePressed" message to the main
 * object set in the inspector; if no receiver exists, the message is silently ignored.
 */
using System;
using UnityEngine;

public class CheckSentenceButtonScript : TextNonDirectionPressButton
{
    private const String ON_CHECK_SENTENCE_PRESSED = "onCheckSentencePressed";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_CHECK_SENTENCE_PRESSED, SendMessageOptions.DontRequireReceiver);
    }
}
