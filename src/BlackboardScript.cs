/*
 * Shows lecture text on a board. Start reads the current stage number from WorldData and passes it
 * to the lecture holder, which picks the lecture to display. setText wraps text into short lines
 * and stores them in texts. writeTexts shows a window of up to five of those lines, starting at
 * currentPosition, in the child TextMesh. onNextPressed and onPreviousPressed move that window by
 * one line.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class BlackboardScript : MonoBehaviour {

    private const char SPLIT_SPACE = ' ';
    private const char SPLIT_LINE = '\n';

    /// <summary>
    /// Marks a forced break inside text given to setText. Each piece becomes its own paragraph,
    /// followed by a blank line.
    /// </summary>
    private const char BLACK_BOARD_LINE_BREAK = ';';

    public JamoStudyController controller;
    public LectureHolderScript lectureHolder;

    /// <summary>
    /// Index into texts of the first line shown. It never goes below zero.
    /// </summary>
    private int currentPosition;

    private List<string> texts;

	// Use this for initialization
	void Start () {
        texts = new List<string>();
        currentPosition = 0;

        int currentLectureNumber = WorldData.getInstance().getCurrentKoreanStudyStageNumber();

        lectureHolder.setCurrentLecture(currentLectureNumber);
    }

    private void setText(string text)
    {
        StringBuilder sb = new StringBuilder();

        string[] sentences = text.Split(BLACK_BOARD_LINE_BREAK);

        foreach(string sen in sentences)
        {
            string[] words = sen.Split(SPLIT_SPACE);

            int lineLength = 0;

            foreach (string word in words)
            {
                // A word wraps when it would push the line past 19 characters, and the trailing
                // space counts toward the length. With lineLength 15, a 5-letter word starts a new
                // line because 15 + 5 = 20. A word longer than 19 characters still breaks, even at
                // the start of a paragraph, which leaves an empty line before it.
                if (lineLength + word.Length > 19)
                {
                    sb.Append('\n');
                    sb.Append(word);
                    lineLength = word.Length;
                }
                else
                {
                    sb.Append(word);
                    lineLength += word.Length;
                }
                sb.Append(SPLIT_SPACE);
                lineLength++;
            }

            // Two newlines end each paragraph. Splitting on newline therefore yields an empty
            // entry between paragraphs, which shows as a blank line.
            sb.Append(SPLIT_LINE);
            sb.Append(SPLIT_LINE);
        }

        string entireText = sb.ToString();

        texts = new List<string>(entireText.Split(SPLIT_LINE));

        writeTexts();
    }

    private void writeTexts()
    {
        StringBuilder sb = new StringBuilder();

        for(int i = currentPosition; i < texts.Count && i < currentPosition + 5; i++)
        {
            sb.Append(texts[i]);
            sb.Append('\n');
        }

        GetComponentInChildren<TextMesh>().text = sb.ToString();
    }

    private void onNextPressed()
    {
        if(currentPosition < texts.Count - 4)
        {
            currentPosition++;
            writeTexts();
        }
    }

    private void onPreviousPressed()
    {
        if (currentPosition > 0)
        {
            currentPosition--;
            writeTexts();
        }
    }
}
