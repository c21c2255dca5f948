/*
 * Holds two text components, one for the lesson date and one for the next lesson.
 */
using UnityEngine;

public class LessonTitleScript : MonoBehaviour {
	public TextScript lessonDateText;
	public TextScript nextLessonText;
}
