/*
 * Shows a Korean word as one TextBox per character, laid out left to right and parented to this
 * object, and highlights one character at a time. setKorean destroys the previous characters
 * before building new ones, so setCharacterColors indexes only the current word.
 */
using UnityEngine;
using System.Collections.Generic;

public class WordStudyKoreanScript : MonoBehaviour
{

    private const float CHARACTER_GAP = 1f;

    private List<TextBox> texts;
    public TextBox textPrefab;

    public void setKorean(string koreanInput)
    {
        if (null != texts)
        {
            foreach (TextBox text in texts)
            {
                Destroy(text.gameObject);
            }
            texts.Clear();
        }
        else
        {
            texts = new List<TextBox>();
        }

        int count = 0;
        int length = koreanInput.Length;
        foreach (char korean in koreanInput)
        {
            // Offsets run from -length to -1, so the word ends just left of this object, e.g.
            // three characters land at x-2.6, x-1.6 and x-0.6.
            createKoreanCharacter(korean, -length + count);
            count++;
        }
    }

    private void createKoreanCharacter(char koreanInput, int offset)
    {

        TextBox characterText = Instantiate(textPrefab, new Vector3(transform.position.x + offset * CHARACTER_GAP + (CHARACTER_GAP * 0.4f), transform.position.y, transform.position.z), Quaternion.identity) as TextBox;
        characterText.setText(koreanInput.ToString());
        characterText.transform.SetParent(transform);
        texts.Add(characterText);

    }

    public void setCharacterColors(int currentActiveCharacterNumber)
    {
        int count = 0;
        foreach (TextBox text in texts)
        {
            if (count == currentActiveCharacterNumber)
            {
                text.onCurrentCharacter();
            }
            else
            {
                text.onNotCurrentCharacter();
            }
            count++;
        }
    }

}
