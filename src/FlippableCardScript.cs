/*
 * Represents one matching-game card that shows either a word or a picture and reports presses to
 * FlipGameControllerScript. setWordCard or setImageCard prepares a face-down card and starts a
 * timed preview: the card turns face up, then face down again after a delay set by its column, and
 * only then accepts presses. Pressing a face-down card flips it and reports it to the controller,
 * pressing a face-up one asks the controller to play its sound, and onWrong or onCorrect end a
 * failed or matched pick.
 */
using UnityEngine;

public class FlippableCardScript : JALVETRAButton {
    private const float CARD_FLIPPING_TIME = 2f;

    public const int TYPE_ANSWER = 0;
    public const int TYPE_PICTURE = 1;

    private const int SIDE_FRONT = 0;
    private const int SIDE_BACK = 1;

    public GameObject frontSide;
    public GameObject backSide;
    public SpriteRenderer frontBackground;
    public SpriteRenderer backBackground;
    public SpriteRenderer iconImage;
    public SpriteRenderer picture;
    public Animator anim;

    public Sprite cardAnswer;
    public Sprite cardPictureFront;
    public Sprite cardPictureBack;

    public TextScript answerText;

    //estimating parent of this script
    private FlipGameControllerScript mainController;
    /// <summary>
    /// Pair number: the text card and the picture card for the same word share it.
    /// </summary>
    private int cardNumber;
    private bool isInitialized;

    /// <summary>
    /// Index into the controller's studyWords, passed to speakCard when a face-up card is pressed.
    /// </summary>
    private int studyNumber;

    private int cardType;
    private int currentSide = SIDE_BACK;

    public int CardNumber {
        get {
            return cardNumber;
        }
    }

    public int CardType {
        get {
            return cardType;
        }
    }

    protected override void init() {
    }

    public void setStudyNumber(int studyNumberInput) {
        studyNumber = studyNumberInput;
    }
    public void setWordCard(string koreanInput, int cardNumberInput, FlipGameControllerScript mainControllerInput, int currentPositionNumber, int maxNumber, AudioSource audioInput) {
        // Presses are ignored until initialUnflip runs at the end of the preview.
        isInitialized = false;
        setSide(SIDE_BACK);
        setType (TYPE_ANSWER);
        cardNumber = cardNumberInput;
        answerText.setText (koreanInput);
        mainController = mainControllerInput;

        initialShowOff (currentPositionNumber, maxNumber);
        audioSource = audioInput;
    }

    public void setImageCard(Sprite spriteInput, int cardNumberInput, FlipGameControllerScript mainControllerInput, int currentPositionNumber, int maxNumber, AudioSource audioInput) {
        isInitialized = false;
        setSide(SIDE_BACK);
        setType (TYPE_PICTURE);
        cardNumber = cardNumberInput;
        picture.sprite = spriteInput;
        mainController = mainControllerInput;

        initialShowOff (currentPositionNumber, maxNumber);
        audioSource = audioInput;
    }

    //selecting whether type of cards are answerCards or pictureCards
    private void setType(int typeInput) {
        cardType = typeInput;
        switch (cardType) {
        case TYPE_ANSWER:
            answerText.gameObject.SetActive(true);
            picture.gameObject.SetActive(false);
            // Text cards use one background on both sides, while picture cards use separate front
            // and back sprites.
            frontBackground.sprite = cardAnswer;
            backBackground.sprite = cardAnswer;
            break;
        case TYPE_PICTURE:
            answerText.gameObject.SetActive(false);
            picture.gameObject.SetActive(true);
            frontBackground.sprite = cardPictureFront;
            backBackground.sprite = cardPictureBack;
            break;
        }
    }

    private void setSide(int sideInput) {
        //setting sides
        currentSide = sideInput;
        switch (currentSide) {
        case SIDE_FRONT:
            frontSide.SetActive(true);
            backSide.SetActive(false);
            break;
        case SIDE_BACK:
            frontSide.SetActive(false);
            backSide.SetActive(true);
            break;
        }
    }

    //toggle between two sides
    private void flip() {
        if (currentSide == SIDE_BACK) {
            setSide (SIDE_FRONT);
        } else if (currentSide == SIDE_FRONT) {
            setSide (SIDE_BACK);
        }
    }

    public void onWrong() {
        flip ();
    }

    public void onCorrect() {
        // Both faces are hidden so that only the animator's sprite shows the disappear animation,
        // and the card deactivates itself after 0.35 seconds.
        frontSide.SetActive (false);
        backSide.SetActive (false);
        anim.GetComponent<SpriteRenderer> ().enabled = true;
        anim.SetTrigger ("disappear");

        Invoke ("selfRemove", 0.35f);
    }

    public void selfRemove() {
        gameObject.SetActive (false);
    }

    public bool isSameNumber(int numberInput) {
        return cardNumber == numberInput;
    }

    protected override void onButtonPressed() {
        if (isInitialized) {
            if (currentSide == SIDE_FRONT) {
                mainController.speakCard(studyNumber);
            } else {
                //when two are already selected
                if (mainController.GameState == FlipGameControllerScript.STATE_CHECKING) {
                } else if (cardType == TYPE_ANSWER && mainController.GameState == FlipGameControllerScript.STATE_WORD_SELECTED) {
                } else if (cardType == TYPE_PICTURE && mainController.GameState == FlipGameControllerScript.STATE_PICTURE_SELECTED) {
                } else {
                    flip (); 
                    mainController.onCardSelected (this);
                }
            }
        }
    }

    public void initialShowOff(int currentCardPosition, int totalCardNumber) {
        // The card starts face down, so this flip shows its face for the preview.
        flip ();
        // With 8 cards, the card in column 0 stays up 2 / 8 * (8 - (4 - 0)) = 1 second and the one
        // in column 3 stays up 1.75 seconds; text cards add one more second.
        float showingTime = CARD_FLIPPING_TIME / totalCardNumber * (totalCardNumber - (totalCardNumber / 2 - currentCardPosition));
        if (cardType == TYPE_ANSWER) {
            showingTime += 1;
        }
        Invoke ("initialUnflip", showingTime);
    }

    private void initialUnflip() {
        flip ();
        isInitialized = true;
    }

    protected override void onDirectionButtonMoved(Vector2 positionInput) {
    }

    protected override void onButtonUnpressed() {
    }
}
