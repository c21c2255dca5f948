/*
 * Lays out a string's characters as boxes spawned from prefabs and parented under this object. The
 * horizontal form puts them in one row and moves the explanation box after the last one. The
 * vertical form makes a column, with a bracketed pronunciation to the right of each box. Both
 * return how many boxes they made.
 */
using UnityEngine;

public class JaumListScript : MonoBehaviour {

    public const float JAUM_LIST_GAP = 1.4f;
    public TextBox jaumBoxPrefab;
    public TextBox textBoxPrefab;

    public TextBox jaumListExplanation;

    public int setJaumListHorizontal(string jaums)
    {
        int i;

        // 자음
        for (i = 0; i < jaums.Length; i++)
        {
            // Box i sits i * JAUM_LIST_GAP to the right. With a gap of 1.4, the third box is 2.8
            // to the right.
            GameObject jaumBox = Instantiate(jaumBoxPrefab.gameObject,
                new Vector3(transform.position.x + i*JAUM_LIST_GAP, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;

            jaumBox.GetComponent<TextBox>().setText(jaums[i]);
            jaumBox.transform.SetParent(transform);
        }

        // 자음 글자
        jaumListExplanation.transform.position = new Vector3(transform.position.x + i * JAUM_LIST_GAP,
                            transform.position.y, transform.position.z);

        return i; // number of words
    }

    public int setJaumListVertical(string jaums)
    {
        int i = 0;

        // 자음
        foreach(char jaum in jaums)
        {
            GameObject jaumBox = Instantiate(jaumBoxPrefab.gameObject,
                new Vector3(transform.position.x + 1.12f, transform.position.y + -(i+1.5f) * JAUM_LIST_GAP, transform.position.z), Quaternion.identity) as GameObject;

            jaumBox.GetComponent<TextBox>().setText(jaums[i]);
            jaumBox.transform.SetParent(transform);

            // The pronunciation box is parented to its character box, one gap to the right, so it
            // moves with that box.
            TextBox pronunciation = Instantiate(textBoxPrefab, new Vector3(jaumBox.transform.position.x + JAUM_LIST_GAP, jaumBox.transform.position.y,
                jaumBox.transform.position.z), Quaternion.identity) as TextBox;

            pronunciation.setText("[" + JamoMatching.getPronunciation(jaum) + "]");
            pronunciation.transform.SetParent(jaumBox.transform);

            i++;
        }

        return i; // number of words
    }
}
