/*
 * Runs the tracing of one letter made of child lines of dots. The lines are gathered once, in
 * hierarchy order, on the first setKorean call, and after that only the current line is active.
 * checkDot passes each touched dot to that line, moves to the next line when one is cleared, and
 * reports each dot, line and letter clear to the WritingTouchHandler on this object's grandparent.
 */
using UnityEngine;
using System.Collections.Generic;

public class WritingJamoScript : MonoBehaviour {

    /// <summary>
    /// Result codes of checkDot. They differ in value from WritingLineScript's codes of the same
    /// names, and checkDot translates between them.
    /// </summary>
    public const int LINE_CLEARED = 0;
    public const int JAMO_CLEARED = 1;
    public const int DOT_CLEARED = 2;
    public const int DOT_NOT_MATCHES = 3;
    public const int ERROR = 4;
    public const int WRITING_NOT_ACTIVE = 5;
    
    private List<WritingLineScript> lines;

    private int currentLine = 0;
 
    private bool isFinished = false;

    public int setKorean(bool isOn)
    {
        if (lines == null)
        {
            Debug.Log(GetComponentInChildren<TextMesh>().text);
            currentLine = 0;
            lines = new List<WritingLineScript>();

            // Each line gets its index as depth, so its dots start at z 0, 1, 2 and so on.
            int depth = 0;

            WritingLineScript[] eachLines = GetComponentsInChildren<WritingLineScript>();

            foreach (WritingLineScript line in eachLines)
            {
                line.initDots(depth);
                depth++;

                lines.Add(line);
            }

            // The letter's text mesh starts hidden and is shown only when setKorean is called with
            // isOn true.
            GetComponentInChildren<MeshRenderer>().enabled = false;
        }

         if (isOn)
        {
            GetComponentInChildren<MeshRenderer>().enabled = true;
            setCurrentLine(currentLine);
        }
        // GetComponentsInChildren skips inactive objects by default, so this count leaves out dots
        // that are already deactivated.
        return GetComponentsInChildren<WritingDotScript>().Length;
    }

    private void setCurrentLine(int lineNumberInput)
    {
        int count = 0;
        foreach (WritingLineScript line in GetComponentsInChildren<WritingLineScript>())
        {
            if (count == lineNumberInput)
            {
                line.setActivation(true);
            }
            else
            {
                line.setActivation(false);
            }
            count++;
        }
    }

    public int checkDot(WritingDotScript dot)
    {
        // While the handler reports a finished line, touches are ignored until the stroke ends and
        // the handler clears the flag.
        if (!transform.parent.parent.GetComponent<WritingTouchHandler>().IsLineFinished)
        {
            int result = lines[currentLine].checkDot(dot);
            switch (result)
            {
                case (WritingLineScript.DOT_CLEARED):
                    transform.parent.parent.GetComponent<WritingTouchHandler>().onDotCleared();
                    return WritingJamoScript.DOT_CLEARED;
                case (WritingLineScript.DOT_NOT_MATCHES):
                    return WritingJamoScript.DOT_NOT_MATCHES;
                case (WritingLineScript.LINE_CLEARED):
                    // After the last line, currentLine equals lines.Count; getCurrentDot and
                    // resetCurrentDots guard against this.
                    currentLine++;
                    if (currentLine >= lines.Count)
                    {
                        isFinished = true;
                        transform.parent.parent.GetComponent<WritingTouchHandler>().onKoreanCleared();
                        return JAMO_CLEARED;
                    }
                    else
                    {
                        setCurrentLine(currentLine);
                        transform.parent.parent.GetComponent<WritingTouchHandler>().onLineCleared();
                        return WritingJamoScript.LINE_CLEARED;
                    }
                default :
                    return WritingJamoScript.ERROR;
            } 
        }
        else
            return WritingJamoScript.WRITING_NOT_ACTIVE;
    }

    public WritingDotScript getCurrentDot()
    {
        if (currentLine >= lines.Count) return null;

        return GetComponentsInChildren<WritingLineScript>()[currentLine].getCurrentDot();
    }

    public void resetCurrentDots()
    {
        Debug.Log("Lines : " + lines.Count + "  " + currentLine);
        // Once the letter is finished, currentLine is past the last line, so the reset is skipped
        // instead of indexing out of range.
        if (!isFinished)
        {
            lines[currentLine].resetDots();
        }
    }
}
