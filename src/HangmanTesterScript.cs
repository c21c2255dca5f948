/*
 * Runs a hangman game word by word. init loads the study words, from the rank range or the
 * word-game list, queues their indexes in random order and shows the first word. Each key click
 * reveals every hidden box whose text equals the key. When all boxes are shown, the word counts as
 * cleared and, after a pause, reset shows the next one. A wrong key breaks the combo. In rank mode
 * it also greys the keyboard for a second; otherwise it counts toward the player's limit and may
 * end the game.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HangmanTesterScript : GameMainScript
{
    private const int WORD_NUMBER_EMPTY = -1;
    private const int NUMBER_OF_BALOONS = 5;

    private const float PAUSE_ON_ROUND_FINISH = 1f;
    private const float PLAYER_START_Y = 2f;
    public const float TIME_HANGMAN_FALSE = 5f;
    private const float TIME_ON_WRONG = 1f;

    public AudioClip audioFall;

    public TextMesh lifeText;
    public HangmanSubjectScript subject;
    public HangmanKeyboardScript keyboard;
    public GameObject speakNoti;

    private List<StudyWord> studyWords;
    private AudioPlayer audioPlayer;

    private int numberOfRemovedJamo;

    /// <summary>
    /// Index into studyWords of the word currently on screen. It holds WORD_NUMBER_EMPTY before the
    /// first word and when the random queue is empty.
    /// </summary>
    private int currentWordNumber = WORD_NUMBER_EMPTY;

    private List<int> randomOrder;
    private int falseCounter;

    private bool isOnWrong;
    public bool IsOnWrong { get { return isOnWrong; } }

    /// <summary>
    /// Returns the word count, so the round is won once every word is cleared, also with fewer
    /// than 5 words.
    /// </summary>
    int getWinsInRound()
    {
        return studyWords.Count;
    }

    /// <summary>
    /// Draws random indexes until one differs from the current word.
    /// </summary>
    int getRandomWordNumber()
    {
        int res;

        while (true)
        {
            res = UnityEngine.Random.Range(0, studyWords.Count);
            if (res != currentWordNumber)
            {
                break;
            }
        }

        return res;
    }


    protected override void init()
    {
        gameKind = GAME_KIND_HANGMAN;
        base.init();

        numberOfRemovedJamo = 0;
        falseCounter = 0;

        List<string[]> words = new List<string[]>();

        // 실제 사용할 낱말들
        List<Study> stageWords;


        if (GameMainScript.IsRank)
        {
            stageWords = WorldData.getInstance().getRankStudies(GameMainScript.rankBegins, GameMainScript.rankFinishes);
        }
        else
        {
            stageWords = WorldData.getInstance().getStudiesForWordGame();
        }

        foreach (Study study in stageWords)
        {
            words.Add(study.getWords().ToArray());
            addAudio(study);
        }

        studyWords = StudyWordHandler.loadStudyWords(words);
        // A random ordering of word indexes, which getNextWordNumber consumes from the front.
        randomOrder = RandomIntegerListGenerator.getRandomIntegerList(studyWords.Count);

        setNewSubject();

        player.initHangman();
    }


    private void setNewSubject()
    {
        Debug.Log("numberofStudyWords : " + studyWords.Count + "  // " + currentWordNumber);
        currentWordNumber = getNextWordNumber();

        subject.reset(studyWords[currentWordNumber].getKorean());
        player.onHangmanNewSubject(studyWords[currentWordNumber].getCurrentLanguageWord());
    }

    private int getNextWordNumber()
    {
        if (randomOrder.Count > 0)
        {
            int res = randomOrder[0];
            randomOrder.RemoveAt(0);
            return res;
        }
        else
        {
            return WORD_NUMBER_EMPTY;
        }
    }

    /// <summary>
    /// Key clicks are ignored while the keyboard is greyed after a wrong key, and after the game
    /// has finished.
    /// </summary>
    private void onHangmanKeyClicked(string keyClicked)
    {
        if (isOnWrong)
        {
            return;
        }

        if (isGameFinished())
            return;

        bool isCorrectKey = false;

        // Scans every box under the subject. A key that appears in several jamo reveals all of
        // them and adds each one to numberOfRemovedJamo.
        for (int i = 0; i < subject.transform.childCount; i++)
        {
            GameObject textbox = subject.transform.GetChild(i).gameObject;
            if (textbox.GetComponent<TextBox>().getText().Equals(keyClicked))
            {
                isCorrectKey = true;
                numberOfRemovedJamo++;
                textbox.GetComponent<TextBox>().showText();
            }
        }

        if (isCorrectKey)
        {
            // The word is done when the revealed count equals the child count. With 5 boxes, the
            // fifth reveal brings 5 − 5 to zero.
            if (subject.transform.childCount - numberOfRemovedJamo == 0)
            {
                onWordEnd();
                onFinishRound();
            }
        }
        else
        {
            onFalseClick();
        }
    }

    /// <summary>
    /// Each finished word either ends the game through onClear or schedules the next word.
    /// </summary>
    private void onFinishRound()
    {
        wordsCleared++;

        if (wordsCleared >= getWinsInRound())
        {
            onClear();
        }
        else
        {
            onRoundChange();
        }
    }

    private void onRoundChange()
    {
        stopTimer();
        player.speakText();

        // Invoke calls reset by name after PAUSE_ON_ROUND_FINISH seconds, so renaming reset would
        // break this call.
        Invoke("reset", PAUSE_ON_ROUND_FINISH);
    }

    private void onFalseClick()
    {
        onComboFail();
        flash();

        // In rank mode, the penalty is a keyboard lock instead of a mistake count. Outside rank
        // mode, the player's onHangmanWrong decides when the count ends the game.
        if (IsRank)
        {
            isOnWrong = true;
            keyboard.setButtonsGray();

            // Uses the same name-based Invoke as reset. releaseKeyboard clears isOnWrong after
            // TIME_ON_WRONG seconds.
            Invoke("releaseKeyboard", TIME_ON_WRONG);
        }
        else
        {
            falseCounter++;

            bool isFinished = player.onHangmanWrong(falseCounter);

            if (isFinished)
            {
                GetComponent<AudioSource>().PlayOneShot(audioFall);

                onLose();
            }
        }
    }

    private void releaseKeyboard()
    {
        keyboard.setButtonsNormal();
        isOnWrong = false;
    }

    private void reset()
    {
        finishPopUp.setPopUpActive(false);

        // Cleared before the next subject is built, so the reveal count for the new boxes starts
        // from zero.
        numberOfRemovedJamo = 0;

        keyboard.reset();
        setNewSubject();
        startTimer();
    }

    /// <summary>
    /// Hides the speak hint once the word's audio has been requested.
    /// </summary>
    private void onSpeakCurrent()
    {
        if(speakNoti.activeInHierarchy)
        { 
            speakNoti.SetActive(false);
        }
        playAudio(currentWordNumber);
    }

    private void onFloatingStop()
    {
        speakNoti.SetActive(true);
    }

    public void onSecondPassed(int secPassed)
    {
    }

}
