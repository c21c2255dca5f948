/*
 * Runs a memory game in which each study word appears once as a text card and once as a picture
 * card, and the player matches the two. init loads the studies and their words, shuffles their
 * order and deals the first set through setCards. Each card press calls onCardSelected, which
 * holds the selected cards and the gameState that the cards read to refuse invalid picks. After
 * one second the pair is flipped back or removed, and when no cards remain the next set is dealt
 * until the words run out and onClear is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlipGameControllerScript : GameMainScript {
    private const int LINES = 2;
    private const int CARDS_PER_LINE_DEFAULT = 4;
    private const float CHECKING_TIME = 1.0f;
    private const float CARD_WIDTH_GAP = 3.0f;
    private const float CARD_HEIGHT_GAP = 3.5f;

    /// <summary>
    /// Cards still in play in the current set; matched cards are removed, so an empty list means
    /// the set is finished.
    /// </summary>
    private List<FlippableCardScript> cards;

    public GameObject flippableCardPrefab;

    public AudioClip audioCardGone;
    public AudioClip audioFlip;
    public AudioClip audioWrong;

    public Animator wrongAnimator;
    //data about studyWords
    List<StudyWord> studyWords;
    List<StudyWord> studyWordsForRound;
    List<Study> currentStudies;
    private FlippableCardScript cardSelected1;
    private FlippableCardScript cardSelected2;

    /// <summary>
    /// Cards read this through GameState: once one card is chosen, cards of the same type are
    /// ignored, and during checking every face-down press is ignored.
    /// </summary>
    public const int STATE_NOT_SELECTED = 0;
    public const int STATE_PICTURE_SELECTED = 1;
    public const int STATE_WORD_SELECTED = 2;
    public const int STATE_CHECKING = 3;

    private int gameState;

    private int currentStudyWordIndex;

    /// <summary>
    /// A shuffled permutation of indexes into studyWords; currentStudyWordIndex walks through it to
    /// choose each set's words.
    /// </summary>
    private int[] randomOrder;

    public int GameState {
        get {
            return gameState;
        }
    }

    protected override void init() {
        gameKind = GAME_KIND_MATCH;
        base.init ();
        gameState = STATE_NOT_SELECTED;
        cardSelected1 = null;
        cardSelected2 = null;
        studyWordsForRound = new List<StudyWord> ();
        currentStudyWordIndex = 0;

        //getting study data
        if (IsRank) {
            currentStudies = WorldData.getInstance().getRankStudies(rankBegins, rankFinishes);
        } else {
            currentStudies = WorldData.getInstance().getStudiesForWordGame();
        }
        List<string[]> studyWordsInput = new List<string[]> ();
        foreach (Study study in currentStudies) {
            studyWordsInput.Add (study.getWords ().ToArray ());
            addAudio (study);
        }
        studyWords = StudyWordHandler.loadStudyWords (studyWordsInput);

        //random order for studyWordsForRound
        randomOrder = RandomIntegerListGenerator.getRandomIntegerArray (studyWords.Count);
        for (int i = 0; i < studyWords.Count; i++) {
            studyWordsForRound.Add(studyWords[randomOrder[i]]);
        }

        cards = new List<FlippableCardScript> ();
        setCards ();
    }

    private void setCards() {
        if (cards.Count > 0) {
            cards.Clear ();
        }
        //set cards
        int cardsPerLine = CARDS_PER_LINE_DEFAULT;
        int restWords = studyWords.Count - currentStudyWordIndex;

        // With no words left the game ends here, before any card is created.
        if (restWords == 0) {
            onClear();
            return;
        }

        //handling when the rest of the words is 5(4+1) or below 4
        if (restWords == 5) {
            cardsPerLine = 5;
        } else if (restWords <= 4) {
            cardsPerLine = restWords;
        } else {
            cardsPerLine = CARDS_PER_LINE_DEFAULT;
        }

        //getting studyWords for each line
        List<StudyWord> tempStudyWords = new List<StudyWord> ();
        // cardsPerLine never exceeds the remaining words, so getNextStudyWord never returns null
        // here.
        for (int i = 0; i < cardsPerLine; i++) {
            StudyWord newStudyWord = getNextStudyWord ();
            Debug.Log (newStudyWord.getKorean ());
            tempStudyWords.Add (newStudyWord);
        }

        // Row 0 holds the text cards and row 1 the picture cards, and each row gets its own
        // shuffle so the two rows come out in different orders.
        for (int i = 0; i < LINES; i++) {
            //generating cards
            for(int n=0;n<cardsPerLine;n++) {
                GameObject card = Instantiate(flippableCardPrefab);
                cards.Add (card.GetComponent<FlippableCardScript> ());
            }

            //getting random order for cards
            int[] cardOrder = RandomIntegerListGenerator.getRandomIntegerArray (cardsPerLine);
            foreach (int ran in cardOrder) {
                Debug.Log ("random : " + ran);
            }
            Debug.Log ("over");
            for (int n = 0; n < cardsPerLine; n++) {
                int randomNumber = cardOrder [n];
                int studyWordIndex = studyWords.IndexOf(tempStudyWords [randomNumber]);
                // The card in slot randomNumber of this row goes to column n and gets card number
                // randomNumber, so both cards for one word share the number that onCardSelected
                // compares.
                FlippableCardScript newCard = cards [randomNumber + cardsPerLine * i];
                newCard.setStudyNumber(studyWordIndex);
                // Columns are centred on the controller: with four per line the x offsets are
                // -4.5, -1.5, 1.5 and 4.5, and the rows sit 1.75 below and above it.
                newCard.transform.position = new Vector2 (transform.position.x + (-((cardsPerLine-1)/2f) + n) * CARD_WIDTH_GAP, transform.position.y + (-0.5f + i) * CARD_HEIGHT_GAP);
                if (i == 0) {
                    newCard.setWordCard (tempStudyWords[randomNumber].getKorean(), randomNumber, this, n, cardsPerLine * 2, GetComponent<AudioSource>());
                }else if (i == 1) {
                    // The picture comes from the study at the word's index in studyWords, which
                    // depends on studyWords keeping the order of currentStudies.
                    int studyNumber = WorldData.getInstance ().getStudyIndex (currentStudies [studyWordIndex]);
                    newCard.setImageCard (getSpriteImage (studyNumber), randomNumber, this, n, cardsPerLine * 2, GetComponent<AudioSource>());
                }
            }
        }
    }

    //getting next studyWords
    private StudyWord getNextStudyWord() {
        // Advances the shared cursor; null is returned only after every word has been used.
        if (studyWords.Count > currentStudyWordIndex) {
            return studyWords [randomOrder [currentStudyWordIndex++]];
        }
        return null;
    }

    private Sprite getSpriteImage(int studyIndex) {
        return GetComponent<WordImageLoaderScript> ().getSprite (studyIndex);
    }

    //getting text and image's word card's number and figure out whether they are same or not
    public void onCardSelected(FlippableCardScript cardInput) {
        // The first pick records its type so the other cards accept only the opposite type; the
        // second switches to checking and schedules the result after CHECKING_TIME.
        if (cardSelected1 == null) {
            cardSelected1 = cardInput;
            if (cardSelected1.CardType == FlippableCardScript.TYPE_ANSWER) {
                gameState = STATE_WORD_SELECTED;
            } else if (cardSelected1.CardType == FlippableCardScript.TYPE_PICTURE) {
                gameState = STATE_PICTURE_SELECTED;
            }
            if (audioFlip != null) {
                AudioSource audioSource = GetComponent<AudioSource> ();
                if (audioSource != null) {
                    audioSource.PlayOneShot (audioFlip);
                }
            }
        } else if (cardSelected2 == null) {
            gameState = STATE_CHECKING;
            cardSelected2 = cardInput;
            if (cardSelected1.CardNumber != cardSelected2.CardNumber) {
                Invoke ("onWrongPair", CHECKING_TIME);
            } else {
                Invoke ("onCorrectPair", CHECKING_TIME);
            }
            if (audioFlip != null) {
                AudioSource audioSource = GetComponent<AudioSource> ();
                if (audioSource != null) {
                    audioSource.PlayOneShot (audioFlip);
                }
            }
        } else {
            Debug.LogError ("already 2 cards are selected");
        }
    }

    public void speakCard(int cardNumber) {
        Debug.Log("CardNumber: "+cardNumber);
        // The number received here is the study number a face-up card sends, not its pair number.
        playAudio (cardNumber);
    }

    //when pair of cards' numbers are not same
    private void onWrongPair() {
        // Both cards turn face down again and the selection is cleared so play can go on.
        onComboFail ();
        cardSelected1.onWrong();
        cardSelected2.onWrong();
        releaseCardHolders ();
        wrongAnimator.SetTrigger ("wrong");
        if (audioWrong != null) {
            AudioSource audioSource = GetComponent<AudioSource> ();
            if (audioSource != null) {
                audioSource.PlayOneShot (audioWrong);
            }
        }
    }

    //when pair of cards' numbers are same
    private void onCorrectPair() {
        onWordEnd ();
        // The pair is removed before the count check so the last match schedules the next set; 1.5
        // seconds lets the matched cards deactivate themselves first, which happens after 0.35
        // seconds.
        cards.Remove (cardSelected1);
        cards.Remove (cardSelected2);
        cardSelected1.onCorrect ();
        cardSelected2.onCorrect ();

        //cards ended
        if (cards.Count <= 0) {
            Invoke ("setCards", CHECKING_TIME + 0.5f);
        }

        releaseCardHolders ();
        if (audioCardGone != null) {
            AudioSource audioSource = GetComponent<AudioSource> ();
            if (audioSource != null) {
                audioSource.PlayOneShot (audioCardGone);
            }
        }
    }

    //refresh cardHolders
    private void releaseCardHolders() {
        cardSelected1 = null;
        cardSelected2 = null;
        gameState = STATE_NOT_SELECTED;
    }
}
