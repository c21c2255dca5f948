/*
 * Runs the sentence game. init loads the jamo table and the sentence list, picks a random
 * sentence, builds its row and floating blocks, and has the player speak the sentence in the
 * selected language. Hits and releases reported by floating blocks are forwarded to the sentence
 * bar. A completed correct row shows the finish text. A completed wrong row flashes the screen,
 * stuns the player and schedules unlockWrongBlocks. onTimePassed ends the game as a loss, and
 * onSpeakCurrent passes the sentence index to the audio player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class SentenceGameMapScript : GameMainScript
{
    private const float TIME_WRONG_SENTENCE = 8.0f;
    private const float TIME_FOR_UNLOCK = 1.5f;

    public TextAsset matchingCSV;
    public TextAsset sentenceCSV;
    public GameObject floatingBlockObject;
    public GameObject finishText;
    public SentenceBarScript sentenceBar;

    private List<StudyWord> sentences;
    private int currentSentenceNumber;
    private String currentSentencePart;
    private int characterSpent;

    private List<FloatingBlockScript> floatingBlocks;

    private AudioPlayer audioPlayer;
    
    protected override void init()
    {
        this.audioPlayer = new AudioPlayer("Audio/Sentence");

        // With characterSpent at 0, getCurrentSentencePart returns the whole sentence.
        characterSpent = 0;

        this.floatingBlocks = new List<FloatingBlockScript>();

        JamoMatching.init(matchingCSV);

        sentences = StudyWordHandler.loadStudyWords(sentenceCSV);
        // The integer overload of Random.Range excludes its upper bound, so any index of the list
        // can be picked.
        currentSentenceNumber = UnityEngine.Random.Range(0, sentences.Count);

        currentSentencePart = getCurrentSentencePart(sentences[currentSentenceNumber], characterSpent);
        setSentence(currentSentencePart);

        player.setSpeech(sentences[currentSentenceNumber].getWord(GameInfo.languageNumber));
        player.speakText();
    }

    private String getCurrentSentencePart(StudyWord wholeSentence, int characterSpent)
    {
        // Drops the first characterSpent Korean characters, along with any non-Korean characters
        // before the cut, and keeps everything after it. For example, for "K1 K2" with
        // characterSpent 1, K1 is skipped and the result is " K2".
        int koreanCharacterIndex = 0;
        String wholeSentenceString = wholeSentence.getKorean();
        StringBuilder stringBuilder = new StringBuilder();
        
        foreach (char currentCharacter in wholeSentenceString)
        {
            if (koreanCharacterIndex >= characterSpent){
                stringBuilder.Append(currentCharacter);
            }

            if (JamoMatching.isKorean(currentCharacter))
            {
                koreanCharacterIndex++;
            }
        }

        return stringBuilder.ToString();
    }

    private void setSentence(String korean)
    {
        // sequenceNumbers[index] becomes the slot of the floating block for the character at
        // index, out of korean.Length slots.
        int[] sequenceNumbers = RandomIntegerListGenerator.getRandomIntegerArray(korean.Length);

        int index = 0;

        foreach (char koreanCharacter in korean)
        {
            // The id is the character's position in the string, which keeps repeated characters
            // distinct under Equals.
            SentenceKoreanCharacter sentenceCharacter = new SentenceKoreanCharacter(koreanCharacter, index);
            sentenceBar.makeBlock(sentenceCharacter);
            // Every character gets a row block, but only Korean characters get a floating block.
            // Because total counts all characters, the slots of non-Korean positions stay empty.
            if (JamoMatching.isKorean(sentenceCharacter.Korean))
            {
                makeFloatingBlock(sentenceCharacter, sequenceNumbers[index], korean.Length);
            }
            index++;
        }

        sentenceBar.arrangeBlocks();
    }

    private void setSentence(StudyWord sentence)
    {
        setSentence(sentence.getKorean());
    }

    private void makeFloatingBlock(SentenceKoreanCharacter koreanCharacter, int count, int total)
    {
        GameObject floatingBlockInstance = GameObject.Instantiate(floatingBlockObject);
        floatingBlocks.Add(floatingBlockInstance.GetComponent<FloatingBlockScript>());

        // Passes this object as the receiver, so the block's hit and un-hit messages reach the
        // handlers below.
        floatingBlockInstance.GetComponent<FloatingBlockScript>().setKoreanText(this.gameObject, koreanCharacter, count, total);
    }

    private void onFloatingBlockHit(SentenceKoreanCharacter koreanCharacter)
    {
        int blockState = sentenceBar.onBlockHit(koreanCharacter);

        switch(blockState) {
            case SentenceBarScript.BLOCK_STATE_COMPLETE_CORRECT:
                finishText.SetActive(true);
                isFinished = true;
                break;
            case SentenceBarScript.BLOCK_STATE_COMPLETE_WRONG:
                Debug.Log("on block complete-wrong");
                flash();
                player.stun();
                // Runs unlockWrongBlocks by name after TIME_FOR_UNLOCK seconds.
                this.Invoke("unlockWrongBlocks", TIME_FOR_UNLOCK);
                break;
            case SentenceBarScript.BLOCK_STATE_UNCOMPLETE:
                Debug.Log("on block uncompleted");
                break;
        }
    }

    private void unlockWrongBlocks() {
        
    }

    private void onTimePassed()
    {
        finishText.SetActive(true);
        // Reuses the finish text to show the loss message.
        finishText.GetComponentInChildren<TextMesh>().text = "You lose";
        isFinished = true;
    }

    private void onFloatingBlockUnHit(SentenceKoreanCharacter koreanCharacter)
    {
        sentenceBar.onBlockUnHit(koreanCharacter);
    }

    private void onSpeakCurrent()
    {
        audioPlayer.playAudio(currentSentenceNumber);
    }
}
