/*
 * Chooses which child letters take part in a writing session and switches between them.
 * initCurrentStudies must run first to fill the letter list. setCurrentKorean only switches one
 * letter on, so callers clear the others with removeKorean beforehand.
 */
using UnityEngine;
using System.Collections.Generic;

public class WritingKoreanControllerScript : MonoBehaviour {

    private List<WritingJamoScript> currentKoreans;

    public int setCurrentKorean(int koreanIndexInput)
    {
        int dotCount = 0;
        // Stays 0 when the index matches no letter, for example an index equal to the list count.
        for (int i = 0; i < currentKoreans.Count; i++)
        {
            if (i == koreanIndexInput)
            {
                currentKoreans[i].gameObject.SetActive(true);
                dotCount =  currentKoreans[i].setKorean(true);
                
            }
        }
        return dotCount;
    }

    private WritingJamoScript getCurrentKorean()
    {
        // The first active letter in list order counts as the current one.
        foreach (WritingJamoScript korean in currentKoreans)
        {
            if (korean.isActiveAndEnabled) return korean;
        }
        return null;
    }

    public void initCurrentStudies(List<int> studiesInput)
    {
        List<WritingJamoScript> allKoreans = new List<WritingJamoScript>(GetComponentsInChildren<WritingJamoScript>());

        currentKoreans = new List<WritingJamoScript>();

        int count = 0;

        // Letters are kept by their position among the children and stay in child order, not input
        // order. With four children and input [2, 0], children 0 and 2 are kept and the others are
        // deactivated.
        foreach (WritingJamoScript jamo in allKoreans)
        {
            bool isInJamosInput = false;
            foreach (int input in studiesInput)
            {
                if (count == input)
                {
                    isInJamosInput = true;
                    break;
                }
            }

            if (isInJamosInput)
            {
                jamo.gameObject.SetActive(true);
                currentKoreans.Add(jamo);
            }
            else
            {
                jamo.gameObject.SetActive(false);
            }

            count++;
        }
    }

    public void removeKorean()
    {
        foreach (WritingJamoScript jamo in currentKoreans)
        {
            jamo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null when no letter is active.
    /// </summary>
    public WritingDotScript getCurrentDot()
    {
        WritingJamoScript korean = getCurrentKorean();
        return korean == null ? null : korean.getCurrentDot();
    }

    public void resetCurrentDotsInKorean()
    {
        WritingJamoScript korean = getCurrentKorean();
        if (korean != null)
        {
            korean.resetCurrentDots();
        }
    }
}
