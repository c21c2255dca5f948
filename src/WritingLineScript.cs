/*
 * One stroke of a letter, made of child dots that must be touched in hierarchy order. initDots
 * collects the dots once. setActivation shows or hides them and restarts at the first dot,
 * checkDot advances one dot per correct touch, and resetDots brings back every dot after a failed
 * stroke.
 */
using UnityEngine;
using System.Collections.Generic;

public class WritingLineScript : MonoBehaviour {

    public const int DOT_CLEARED = 0;
    public const int DOT_NOT_MATCHES = 1;
    public const int LINE_CLEARED = 2;

    private List<WritingDotScript> dots;

    private int currentDot;

    public void initDots(int depthInput)
    {
        setDotGradationAndDepth(depthInput);
    }


    private void setDotGradationAndDepth(int depthInput)
    {
        dots = new List<WritingDotScript>();

        WritingDotScript[] childDots = GetComponentsInChildren<WritingDotScript>();
        int count = 0;

        float dotDepth = depthInput;

        foreach (WritingDotScript dot in childDots)
        {
            Vector3 dotPosition = dot.transform.position;
            dotPosition.z = dotDepth;
            dot.transform.position = dotPosition;
            count++;
            dot.setWorking(false);
            dots.Add(dot);

            // Each later dot sits 0.01 further along z, so the third dot of a line at depth 2 has
            // z 2.02.
            dotDepth = dotDepth + 0.01f;
        }
    }

    public int checkDot(WritingDotScript dotInput)
    {
        // Only the current dot counts. A matched dot is deactivated, and clearing the last one
        // reports the line instead of a dot.
        if (dotInput.Equals(dots[currentDot]))
        {
            dotInput.deactivate();
            currentDot++;

            if (dots.Count <= currentDot)
            {
                return WritingLineScript.LINE_CLEARED;
            }
            else
            {
                dots[currentDot].setCurrent();
                return WritingLineScript.DOT_CLEARED;
            }
        }
        else
        {
            return WritingLineScript.DOT_NOT_MATCHES;
        }
    }

    public void setActivation(bool isToActivate)
    {
        currentDot = 0;
        int count = 0;
        foreach (WritingDotScript dot in GetComponentsInChildren<WritingDotScript>())
        {
            dot.setWorking(isToActivate);
            if (count == currentDot) dot.setCurrent();
            else dot.setNotCurrent();

            count++;
        }
    }

    public WritingDotScript getCurrentDot()
    {
        return GetComponentsInChildren<WritingDotScript>()[currentDot];
    }

    public void resetDots()
    {
        this.currentDot = 0;

        int count = 0;

        foreach (WritingDotScript dot in dots)
        {
            // setActivation turns back on the GameObject and collider that checkDot's deactivate
            // switched off.
            dot.setActivation(true, count);
            if (count == currentDot) dot.setCurrent();
            else dot.setNotCurrent();

            count++;
        }
    }
}
