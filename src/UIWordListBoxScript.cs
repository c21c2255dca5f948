/*
 * Builds a word list with one instantiated row per StudyWord, pairing the Korean word with its
 * column for the current language. The rows are parented under this object's first child.
 * setWordList then sizes that child to fit them and places them top-down, with a vertical offset
 * chosen by level.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWordListBoxScript : MonoBehaviour
{
    private const int LEVEL_WORD = 0;
    private const int LEVEL_SENTENCE = 1;

    private const int LIST_BOX_WIDTH = 390;
    private const int LIST_BOX_HEIGHT = 180;

    private const int WORD_LINE_HEIGHT = 35;

    private const int WORD_POSITION_Y_ADJUSTER = -15;
    private const int WORD_POSITION_X_ADJUSTER = 30;

    private const int WORD_POSITION_Y_ADJUSTER_FOR_SENTENCE= -100;

    private const int WORD_LIST_LENGTH_ADJUSTER = 10;

    private const int CHILD_WORD_LIST = 0;
    public GameObject wordLineObject;

    private List<GameObject> wordLineList;

    public int level;

    public void init(List<StudyWord> wordListInput)
    {
        setWordList(wordListInput);
    }

    public void setWordList(List<StudyWord> wordListInput)
    {
        wordLineList = new List<GameObject>();
        foreach (StudyWord word in wordListInput)
        {
            wordLineList.Add(createWordLine(word.getKorean(),word.getWord(GameInfo.languageNumber)));
        }

        // Height grows by 35 per row plus 10, e.g. 4 words give 35*4+10 = 150.
        int newHeight = WORD_LINE_HEIGHT*wordLineList.Count +WORD_LIST_LENGTH_ADJUSTER;
        Vector2 sizeDelta = this.getWordList ().GetComponent<RectTransform>().sizeDelta;
        sizeDelta.y = newHeight;
        this.getWordList().GetComponent<RectTransform>().sizeDelta = sizeDelta;

        int count = 0;

        int wordPositionYAdjuster = 0;
        // Any level other than the two known ones uses no vertical offset.
        switch (level)
        {
            case LEVEL_WORD:
                wordPositionYAdjuster = WORD_POSITION_Y_ADJUSTER;
                break;
            case LEVEL_SENTENCE:
                wordPositionYAdjuster = WORD_POSITION_Y_ADJUSTER_FOR_SENTENCE;
                break;
            default:
                wordPositionYAdjuster = 0;
                break;
        }

        foreach(GameObject wordLine in wordLineList)
        {
            // x is fixed at 390/2+30 = 225 and y starts at 180+90 = 270 plus the level offset,
            // dropping 35 per row, e.g. the third row of a word list sits at 270-70-15 = 185; both
            // are world coordinates because transform.position is set.
            Vector2 newPosition = new Vector2(LIST_BOX_WIDTH/2 + WORD_POSITION_X_ADJUSTER, LIST_BOX_HEIGHT + LIST_BOX_HEIGHT/2 - count*WORD_LINE_HEIGHT+ wordPositionYAdjuster);
            wordLine.transform.position = newPosition;
            count++;
        }
    }

    private Transform getWordList()
    {
        return this.transform.GetChild(CHILD_WORD_LIST);
    }

    public GameObject createWordLine(string leftWord, string rightWord)
    {
        GameObject newWordLine = UnityEngine.Object.Instantiate (wordLineObject);
        newWordLine.GetComponent<UIWordLineScript> ().setTexts (leftWord, rightWord);
        // Parented under the list child so the rows move with it.
        newWordLine.transform.SetParent(this.getWordList());
        return newWordLine;
    }
}
