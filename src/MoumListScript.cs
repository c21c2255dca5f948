/*
 * Builds a horizontal row of jamo boxes from a string. Each character that differs from the one
 * before it is cloned from the moumBox template, placed MOUM_LIST_GAP further right of this
 * object's position, styled as consonant or vowel according to the study kind, and parented here.
 * The explanation text is then moved to the slot after the last box, and the number of boxes is
 * returned.
 */
using System;
using UnityEngine;

public class MoumListScript : MonoBehaviour {

    public const float MOUM_LIST_GAP = 1.4f;

    public MoumBox moumBox;
    public TextScript moumListExplanation;
    public MoumStudyTopScript moumStudy;

    public int setMoumList(String moums) {

        int index = 0;

        // Starting from a space means a leading space is skipped, and only adjacent repeats are
        // dropped; for example, "aab" yields two boxes and "aba" yields three.
        char previousCharacter = ' ';

        foreach (char character in moums)
        {
            if (previousCharacter != character)
            {
                previousCharacter = character;

                GameObject moumObject = (GameObject) Instantiate(
                    moumBox.gameObject,
                    new Vector3(
                        transform.position.x + (index * MOUM_LIST_GAP),
                        transform.position.y,
                        transform.position.z),
                    Quaternion.identity);

                moumObject.GetComponent<TextBox>().setText(character);
                // The final-consonant kind uses the consonant style, the same as the consonant
                // kind.
                switch (moumStudy.getKind()) {
                    case JamoStudyController.STUDY_KIND_CONSONANT:
                        moumObject.GetComponent<MoumBox>().setJaum();
                        break;
                    case JamoStudyController.STUDY_KIND_VOWEL:
                        moumObject.GetComponent<MoumBox>().setMoum();
                        break;
                    case JamoStudyController.STUDY_KIND_PATCHIM:
                        moumObject.GetComponent<MoumBox>().setJaum();
                        break;
                }
                moumObject.transform.SetParent(this.transform);

                index++;
            }
        }

        // With three boxes at x, x+1.4 and x+2.8, the explanation lands at x+4.2.
        moumListExplanation.transform.position = new Vector3(
            transform.position.x + (index * MOUM_LIST_GAP),
            transform.position.y,
            transform.position.z);

        return index;
    }
}
