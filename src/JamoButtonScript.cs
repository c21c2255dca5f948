/*
 * Key for one jamo. A press sends the button itself to the main object as "onJamoPressed", and
 * setText widens the background image for texts of two or more characters.
 */
using System;
using UnityEngine;

public class JamoButtonScript : TextNonDirectionPressButton
{
    public GameObject mainObject;
    public GameObject image;

    private String ON_JAMO_PRESSED = "onJamoPressed";

    public void setMain(GameObject mainObjectInput)
    {
        mainObject = mainObjectInput;
    }

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(ON_JAMO_PRESSED, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Hides the base setText, so only calls made through a JamoButtonScript reference widen the
    /// image. Each such call with two or more characters multiplies the current width by 1.5 again.
    /// </summary>
    public void setText(String text) {
        base.setText(text);

        int lengthOfText = text.Length;

        if (lengthOfText >= 2) {
            image.transform.localScale = new Vector3(
                image.transform.localScale.x * 1.5f,
                image.transform.localScale.y,
                image.transform.localScale.z);
        }
    }
}
