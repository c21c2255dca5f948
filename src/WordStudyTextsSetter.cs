/*
 * Fills the word card for the current Study: English meaning, bracketed pronunciation from
 * JamoMatching, the Korean characters and the page label. setCurrentKoreanCharacter(int) forwards
 * the active syllable for highlighting.
 */
using UnityEngine;

public class WordStudyTextsSetter : MonoBehaviour
{

    public TextBox textForeign;
    public TextBox textPronunciation;
    public TextBox pageNumber;

    public WordStudyKoreanScript korean;

    public void setCurrentWord(Study word, string pageTextInput)
    {
        Debug.Log("Word: " + word.getKorean() + "  " + word.getEnglish());
        textForeign.setText(word.getEnglish());
        textPronunciation.setText('[' + JamoMatching.getPronunciation(word.getKorean())+']');
        korean.setKorean(word.getKorean());
        pageNumber.setText(pageTextInput);
    }

    public void setCurrentKoreanCharacter()
    {

    }

    /// <summary>
    /// characterNumber is a zero-based syllable index; WordScene1Main passes its
    /// currentCharacterNumber.
    /// </summary>
    public void setCurrentKoreanCharacter(int characterNumber)
    {
        korean.setCharacterColors(characterNumber);
    }

    private void setKoreanGameObject(string koreanWord)
    {

    }

    private void setPronunciation(string pronunciation)
    {

    }

    private void setForeignLanguage(string foreignLanguage)
    {

    }

    private void setPage(int page)
    {

    }
}
