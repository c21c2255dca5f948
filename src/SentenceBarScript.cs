/*
 * Holds the answer row of the sentence game. makeBlock adds one block per sentence character, and
 * arrangeBlocks lays the blocks out left to right. onBlockHit and onBlockUnHit fill and empty the
 * Korean blocks as floating characters are hit and released. Once every block has text, onBlockHit
 * grades all blocks and reports the row as correct or wrong; until then it reports it as
 * incomplete. currentSentence collects the Korean characters in order for
 * isCurrentSentenceCorrect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class SentenceBarScript : MonoBehaviour {

    private const float SENTENCE_BAR_ADJUST = -0.5f;

    /// <summary>
    /// Results returned by onBlockHit and switched on by SentenceGameMapScript.
    /// </summary>
    public const int BLOCK_STATE_UNCOMPLETE = 0;
    public const int BLOCK_STATE_COMPLETE_CORRECT = 1;
    public const int BLOCK_STATE_COMPLETE_WRONG = 2;

    public PangPlayerScript player;
    public GameObject sentenceBlockObject;

    /// <summary>
    /// Created on the first makeBlock call together with an empty currentSentence. arrangeBlocks
    /// and the hit handlers need at least one makeBlock call first.
    /// </summary>
    private List<SentenceBlockScript> sentenceBlocks;
    private String currentSentence;

    public void makeBlock(SentenceKoreanCharacter koreanCharacter) {
        if (sentenceBlocks == null) {
            sentenceBlocks = new List<SentenceBlockScript>();
            currentSentence = String.Empty;
        }

        GameObject instantiatedBlock = GameObject.Instantiate(sentenceBlockObject);
        sentenceBlocks.Add(instantiatedBlock.GetComponent<SentenceBlockScript>());


        instantiatedBlock.transform.SetParent(this.transform);

        // setSentenceContents returns true only for Korean characters, so other characters are
        // shown as plain text without entering currentSentence.
        if (instantiatedBlock.GetComponent<SentenceBlockScript>().setSentenceContents(koreanCharacter)) {
            currentSentence += koreanCharacter.Korean;
        }
    }

    public void arrangeBlocks() {
        float index = 0;
        Vector2 basePosition = new Vector2(this.transform.position.x, this.transform.position.y);

        // Spacing is 2.2 half-widths of the template sprite, which is its full width plus a 10
        // percent gap.
        float blockWidth = this.
            sentenceBlockObject.GetComponent<SpriteRenderer>().bounds.extents.x *
            2.2f;

        foreach (SentenceBlockScript block in sentenceBlocks)
        {
            // Incremented before use, so the first block sits one spacing right of the bar; with a
            // spacing of 1, blocks land at x+1, x+2, x+3.
            index++;

            block.transform.position = new Vector2(
                basePosition.x + (blockWidth * index),
                this.transform.position.y + SENTENCE_BAR_ADJUST);
        }
    }

    private bool isAllBlocksSet() {
        // True only when every block, Korean or not, has non-empty text. Non-Korean blocks already
        // have their text, so only empty Korean blocks can make this false.
        bool toReturn = true;

        foreach (SentenceBlockScript block in sentenceBlocks){
            if (!block.isKoreanSet())
            {
                toReturn = false;
            }
        }

        return toReturn;
    }

    public int onBlockHit(SentenceKoreanCharacter koreanInput) {
        // Fills the first empty Korean block in row order; if all of them are full, nothing
        // changes.
        foreach (SentenceBlockScript block in sentenceBlocks) {
            if (block.checkCharacterBox(koreanInput))
            {
                break;
            }
        }

        if(isAllBlocksSet())
        {
            bool isCorrectSentenceInput = true;
            int currentIndex = 0;
            // Grades every block instead of stopping at the first wrong one, so each block
            // receives its correct or wrong look.
            foreach (SentenceBlockScript block in sentenceBlocks)
            {
                bool blockResult = block.checkIfBlockIsCorrect();

                if (!blockResult)
                {
                    isCorrectSentenceInput = false;
                }

                currentIndex++;
            }

            if (isCorrectSentenceInput)
            {
                return BLOCK_STATE_COMPLETE_CORRECT;
            }
            else
            {
                return BLOCK_STATE_COMPLETE_WRONG;
            }            
        }

        return BLOCK_STATE_UNCOMPLETE;
    }

    public void onBlockUnHit(SentenceKoreanCharacter koreanInput) {
        // If the row was complete, every block's grading look is reset first. Then the first block
        // holding this exact character instance is emptied.
        if (isAllBlocksSet())
        {
            foreach (SentenceBlockScript block in sentenceBlocks)
            {
                block.uncheckBlock();
            }
        }

        foreach (SentenceBlockScript block in sentenceBlocks)
        {
            if (block.uncheckCharacterBox(koreanInput))
            {
                break;
            }
        }
    }

    /// <summary>
    /// Compares the joined text of the Korean blocks with the Korean characters of the sentence.
    /// </summary>
    public bool isCurrentSentenceCorrect()
    {
        StringBuilder stringBuilder = new StringBuilder();

        foreach (SentenceBlockScript block in sentenceBlocks)
        {
            if (block.isKoreanText())
            {
                stringBuilder.Append(block.getText());
            }
        }

        // Only Korean blocks contribute text, matching currentSentence, which holds only Korean
        // characters.
        return stringBuilder.ToString().Equals(currentSentence);
    }

    private void onUncheckBlocks()
    {
    }
}
