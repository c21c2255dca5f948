/*
 * When pressed, this button sends itself to mainObject as the argument of the
 * "onWholeCharacterPressed" message. mainObject must be assigned through setMain or the inspector
 * before any press.
 */
using System;
using UnityEngine;

public class CharacterButtonScript : TextNonDirectionPressButton
{
    public GameObject mainObject;

    private String ON_WHOLE_CHARACTER_PRESSED = "onWholeCharacterPressed";

    public void setMain(GameObject mainObjectInput)
    {
        mainObject = mainObjectInput;
    }

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_WHOLE_CHARACTER_PRESSED, this, SendMessageOptions.DontRequireReceiver);
    }
}
