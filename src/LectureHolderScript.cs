/*
 * Shows only the child LectureScript at a given stage index and hands it to the scroll base class.
 * The scroll limits come from the height of the lecture's text.
 */
using UnityEngine;
using System.Collections.Generic;

public class LectureHolderScript : MapVerticalScrollButton
{
    private List<LectureScript> lectures;

    private float SCROLL_DOWN_LIMIT = -1;
    private float SCROLL_UP_ADDER = -2;

    public void setCurrentLecture(int lectureNumber)
    {
        lectures = new List<LectureScript>();

        // Child order decides which lecture matches which index, hidden lectures included. An index
        // out of range hides every lecture.
        lectures.AddRange(GetComponentsInChildren<LectureScript>(true));

        for (int i = 0; i < lectures.Count; i++)
        {
            if (i == lectureNumber)
            {
                lectures[i].gameObject.SetActive(true);

                setScrollable(lectures[i]);
            }
            else
            {
                lectures[i].gameObject.SetActive(false);
            }
        }
    }

    private void setScrollable(LectureScript lectureInput)
    {
        // Hands the lecture object to the base class as map and sets the scroll limits. The upper
        // limit is the text height plus SCROLL_UP_ADDER and the lower limit is SCROLL_DOWN_LIMIT,
        // so a 10-unit text gives 8 and −1.
        map = lectureInput.gameObject;
        Debug.Log("HEIGHT: " + lectureInput.getHeight());
        setScrollLimit(lectureInput.getHeight() + SCROLL_UP_ADDER, SCROLL_DOWN_LIMIT);
    }
}
