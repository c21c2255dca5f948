using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Word board of the word study: a scrolling list of the stage's Korean words; pressing one looks
/// it up in the dictionary through WordKoreanScript.onWordPressed. The scene gives the map to
/// scroll and the word line prefab (wordLine, a WordLineScript with methodOnPressed left empty).
/// </summary>
public class WordSelectorScript : MapVerticalScrollButton {

    public GameObject wordLine;

    /// <summary>
    /// Lays the words out one unit apart downwards, like LanguageSelectorScript's list; each line
    /// sends its word to main when pressed.
    /// </summary>
    public void makeWordList(List<string> wordsInput, WordKoreanScript main) {

        // Three lines are visible at once, so the list scrolls by its length minus two.
        this.setScrollLimit(wordsInput.Count - 2, -2);

        int delta = 0;
        foreach (string word in wordsInput) {

            GameObject line = Instantiate(wordLine);

            line.transform.Translate(0, -delta + WORD_STUDY_SELECTOR_Y_ADDER, 0);

            line.GetComponentInChildren<WordLineScript>().setTexts(word, main.gameObject);

            // Under the map, so the line scrolls with the board.
            line.transform.SetParent(this.map.transform);
            delta++;
        }
    }
}
