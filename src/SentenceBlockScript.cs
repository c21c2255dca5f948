/*
 * One cell of the sentence row. setSentenceContents stores the expected character: a Korean
 * character gets an empty visible block to be filled, while any other character is shown directly
 * as text with the block sprite hidden. checkCharacterBox fills an empty Korean block with a hit
 * character, and uncheckCharacterBox empties it when that same character is released.
 * checkIfBlockIsCorrect compares the placed character with the expected one and changes the sprite
 * and text colour to show the result.
 */
using System;
using UnityEngine;

public class SentenceBlockScript : TextBox {

    private const string ON_UNCHECK_BLOCKS = "onUncheckBlocks";

    private const String NO_CHARACTER = "";

    private const int BLOCK_NORMAL = 0;
    private const int BLOCK_CORRECT = 1;
    private const int BLOCK_WRONG = 2;

    private bool isKorean;
    private SentenceKoreanCharacter originalKoreanCharacter;
    private SentenceKoreanCharacter currentKoreanCharacter;

    /// <summary>
    /// Indexed by BLOCK_NORMAL, BLOCK_CORRECT and BLOCK_WRONG, so it needs at least three sprites.
    /// </summary>
    public Sprite[] blockSprites;

    public bool setSentenceContents(SentenceKoreanCharacter koreanCharacter)
    {
        this.originalKoreanCharacter = koreanCharacter;

        // A Korean block is left without text so that it can be filled by a hit; returning true
        // tells the bar to add the character to its sentence.
        if (JamoMatching.isKorean(koreanCharacter.Korean))
        {
            isKorean = true;
            GetComponent<SpriteRenderer>().enabled = true;
            return true;
        }
        else
        {
            isKorean = false;
            GetComponent<SpriteRenderer>().enabled = false;

            base.setText(koreanCharacter.Korean);
        }

        return false;
    }

    public bool isKoreanText()
    {
        return isKorean;
    }

    public bool isKoreanSet()
    {
        // Any non-empty text counts as set, so a non-Korean block counts as set as soon as
        // setSentenceContents has run.
        if (getText().Length > 0)
        {
            return true;
        }
        
        return false;
    }

    public bool checkCharacterBox(SentenceKoreanCharacter koreanInput)
    {
        if (isKorean)
        {
            if (isKoreanSet())
            {
                // Already filled; returning false lets the bar try the next block.
                return false;
            }
            else
            {
                this.currentKoreanCharacter = koreanInput;
                setText(koreanInput.Korean);
                return true;
            }
        }
        
        return false;
    }

    public bool uncheckCharacterBox(SentenceKoreanCharacter koreanInput)
    {
        // Matches both the character and its position id, so of two blocks with equal characters
        // only the one holding the released instance is emptied.
        if (isKorean && isKoreanSet() && (currentKoreanCharacter.Equals(koreanInput)))
        {
            setText(String.Empty);
            return true;
        }
        return false;
    }

    private void uncheckBlockColors()
    {
        this.transform.parent.SendMessage(ON_UNCHECK_BLOCKS, SendMessageOptions.DontRequireReceiver);
    }

    public void uncheckBlock()
    {
        GetComponent<SpriteRenderer>().sprite = blockSprites[BLOCK_NORMAL];
        setTextColorBlack();
    }

    public bool checkIfBlockIsCorrect()
    {
        // Non-Korean blocks always pass. A Korean block passes only when the placed character has
        // the same character and id as the expected one, so the same character taken from another
        // position counts as wrong.
        if (this.isKoreanText())
        {
            if (originalKoreanCharacter.Equals(currentKoreanCharacter))
            {
                GetComponent<SpriteRenderer>().sprite = blockSprites[BLOCK_CORRECT];
                setTextColorBlue();
                return true;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = blockSprites[BLOCK_WRONG];
                setTextColorRed();
            }
        }
        else
        {
            return true;
        }

        return false;
    }
}
