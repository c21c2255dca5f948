/*
 * Generic menu button: a press sends the message named by methodOnPressed to mainObject, and does
 * nothing while mainObject is null.
 */
using System;
using UnityEngine;

public class MenuButtonScript : TextNonDirectionPressButton
{
    public GameObject mainObject;
    public String methodOnPressed;

    public void setMain(GameObject mainObjectInput) {
        mainObject = mainObjectInput;
    }

    protected override void onButtonPressed()
    {
        if (mainObject != null)
            mainObject.SendMessage(methodOnPressed, SendMessageOptions.DontRequireReceiver);
    }
}
