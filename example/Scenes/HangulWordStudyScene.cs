using UnityEngine;

/// <summary>
/// Scene 14: the Hangul word study. Its controller opens the basic study panel on the word stage.
/// </summary>
public static class HangulWordStudyScene
{
    public static void Build()
    {
        HangulWordStudyController main = Make.Controller<HangulWordStudyController>("HangulWordStudy");
        main.studyBasic = Make.Sprite("StudyBasic", main.gameObject, 0, 0).gameObject;
        main.studyBasic.SetActive(false);
    }
}
