using System.Collections.Generic;

/// <summary>
/// One thing to learn: a letter or a word, with its English meaning and the index of the letter
/// shape that the writing study traces for it.
/// </summary>
public class Study
{
    private string korean;
    private string english;
    private int writingId;

    public Study(string koreanInput, string englishInput, int writingIdInput)
    {
        korean = koreanInput;
        english = englishInput;
        writingId = writingIdInput;
    }

    public string getKorean()
    {
        return korean;
    }

    public string getEnglish()
    {
        return english;
    }

    /// <summary>
    /// Indexed by language number: Korean at GameInfo.LANGUAGE_KOREAN, English at
    /// GameInfo.LANGUAGE_ENGLISH.
    /// </summary>
    public List<string> getWords()
    {
        return new List<string> { korean, english };
    }

    public int getWritingId()
    {
        return writingId;
    }
}
