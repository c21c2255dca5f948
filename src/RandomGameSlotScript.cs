/*
 * A slot button that spins through game icons and opens the scene of the icon it stops on. The
 * first press starts rolling if the user can play; a second press, or a timer two seconds later,
 * stops it; half a second after stopping, the chosen game's scene loads.
 */
using UnityEngine;

public class RandomGameSlotScript : JALVETRAButton {
    private const float GO_GAME_TIME_GAP = 0.5f;
    private const float SLOT_TIME_GAP = 2f;

    private const int GAME_BALLOON = 0;
    private const int GAME_JUMP = 1;
    private const int GAME_MATCH = 2;

    public Sprite[] gameIcons;
    public SpriteRenderer currentIcon;

    public SceneChangeButton sceneButton;
    public GameMapScript gameMap;

    private int currentGame;
    private bool isClicked;

    public const int STATE_SLOT_NONE = 0;
    public const int STATE_SLOT_ROLL = 1;
    public const int STATE_SLOT_STOP = 2;
    public const int STATE_SLOT_EXIT = 3;
    /// <summary>
    /// Goes from NONE to ROLL to STOP, and STOP ignores further presses.
    /// </summary>
    private int slotState;

    protected override void init() {
    }

    public int getState() {
        return slotState;
    }

    private void changeGame() {
        if (slotState == STATE_SLOT_ROLL) {
            // Random.Range leaves out its upper bound, and a repeat of the current icon moves on
            // to the next one, wrapping to 0, so the icon changes on every 0.1-second tick.
            int random = UnityEngine.Random.Range (0, gameIcons.Length);
            if (random == currentGame) {
                currentGame++;
                if (currentGame >= gameIcons.Length) {
                    currentGame = 0;
                }
            } else {
                currentGame = random;
            }
            currentIcon.sprite = gameIcons [currentGame];
            // The rescheduling stops on its own once the state leaves ROLL.
            Invoke ("changeGame", 0.1f);
        }
    }

    private void goSelectedGame() {
        UserDataScript.getUserData ().onStartStage ();
        // Icon order must match the constants: index 0 loads the hangman scene, 1 the word game
        // and 2 the match game, and any other index loads nothing.
        switch (currentGame) {
        case GAME_BALLOON:
            sceneButton.goStageFromWorldMap (SceneChangeButton.SCENE_HANGMAN);
            break;
        case GAME_JUMP:
            sceneButton.goStageFromWorldMap (SceneChangeButton.SCENE_WORD_GAME);
            break;
        case GAME_MATCH:
            sceneButton.goStageFromWorldMap (SceneChangeButton.SCENE_MATCH_GAME);
            break;

        }
    }

    protected override void onButtonPressed() {
        switch (slotState) {
        case STATE_SLOT_NONE:
            rollSlot ();
            break;
        case STATE_SLOT_ROLL:
            stopSlot ();
            break;
        case STATE_SLOT_STOP:
            break;
        case STATE_SLOT_EXIT:
            break;
        }
    }

    private void rollSlot() {
        if (UserDataScript.getUserData ().canPlayGame ()) {
            slotState = STATE_SLOT_ROLL;
            changeGame ();
            // If the player has already stopped the slot, this delayed press finds STOP and does
            // nothing.
            Invoke ("onButtonPressed", SLOT_TIME_GAP);
        } else {
            gameMap.SendMessage ("onHeartNotEnough");
        }
    }

    private void stopSlot() {
        slotState = STATE_SLOT_STOP;
        Invoke ("goSelectedGame", GO_GAME_TIME_GAP);
    }

    protected override void onButtonUnpressed() {
    }

    protected override void onDirectionButtonMoved(Vector2 positionInput) {
    }
}
