/*
 * Turns rows of word data into StudyWord objects, either by splitting a CSV TextAsset with
 * CSVReader or from rows already split, one StudyWord per row in order. Column 0 of a row is the
 * Korean word and the other columns are picked by language index. On construction each Korean
 * character is broken into jamo matchings and wrapped in a StudyCharacter, which getJamoString
 * uses to rebuild the word as a jamo sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class StudyWordHandler : MonoBehaviour
{
    public static List<StudyWord> loadStudyWords(TextAsset wordCSV)
    {
       return readCsv(wordCSV);
    }

    public static List<StudyWord> loadStudyWords(List<string[]>wordsList)
    {
        List<StudyWord> studyWordsList = new List<StudyWord>();
        foreach(string[] stringWord in wordsList)
        {
            studyWordsList.Add(new StudyWord(stringWord));
        }
        return studyWordsList;
    }

    private static List<StudyWord> readCsv(List<string[]> wordsListInput)
    {
        List<StudyWord> resultList = new List<StudyWord>();
        foreach(string[] words in wordsListInput)
        {
            resultList.Add(new StudyWord(words));
        }
        return resultList;
    }
    private static List<StudyWord> readCsv(TextAsset wordCSV)
    {
        List<StudyWord> resultList = new List<StudyWord>();
        // Each entry of the split list is one CSV row as a string array.
        List<string[]> wordsList = CSVReader.SplitCsvToList(wordCSV.text);
        foreach(string[] words in wordsList)
        {
            resultList.Add(new StudyWord(words));
        }
        return resultList;
    }
}
public class StudyWord
{
    /// <summary>
    /// Row columns in their original order: index 0 is the Korean word, and other indices are
    /// chosen by language number.
    /// </summary>
    private List<string> words;
    /// <summary>
    /// One entry per character of the Korean word, in the same order.
    /// </summary>
    private List<StudyCharacter> characters;
    internal StudyWord(string[] inputWords)
    {
        this.words = new List<string>();
        this.characters = new List<StudyCharacter>();
        foreach (string word in inputWords) {
            this.words.Add(word);
        }
        // Runs after words is filled because getKorean reads column 0; an empty row throws at
        // words[0].
        foreach (char korean in getKorean())
        {
            characters.Add(new StudyCharacter(JamoMatching.getMatchings(korean)));
        }
    }
    public string getKorean()
    {
        return words[0];
    }
    public string getCurrentLanguageWord()
    {
        // GameInfo.languageNumber is used directly as a column index, so it must be valid for
        // every row.
        return words[GameInfo.languageNumber];
    }
    public string getWord(int wordNumber)
    {
        return words[wordNumber];
    }
    public override string ToString()
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        foreach (string word in words)
        {
            b.Append(word).Append(' ');
        }
        return b.ToString();
    }
    // isSpaceOn true : jamos of each character followed by a space
    // isSpaceOn false : ㅈㅗㅇㅁㅜㄴ
    internal string getJamoString(bool isSpaceOn)
    {
        // Concatenates each character's jamo string; with isSpaceOn a space follows every
        // character, including the last, e.g. two characters give 'ㅈㅗㅇ ㅁㅜㄴ '.
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        int count = 0;
        foreach (StudyCharacter character in this.characters)
        {
            builder.Append(character.getJamoString());
            if (isSpaceOn && count <= characters.Count) {
                builder.Append(' ');
            }
        }

        return builder.ToString(); 
    }
}

class StudyCharacter
{
    /// <summary>
    /// Jamo matchings of one syllable as returned by JamoMatching.getMatchings; getJamoString
    /// treats null as empty.
    /// </summary>
    List<JamoMatching> matchings;
    internal StudyCharacter(List<JamoMatching> matchings)
    {
        this.matchings = matchings;
    }

    internal List<JamoMatching> Matchings
    {
        get
        {
            return matchings;
        }
    }

    internal string getJamoString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        if (null != matchings)
        {
            foreach (JamoMatching jamoMatching in this.matchings)
            {
                builder.Append(jamoMatching.OriginalJamo);

            }
        }        
        return builder.ToString();
    }
}
