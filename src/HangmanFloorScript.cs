/*
 * Fades a floor sprite one step per wrong answer and passes floor presses to the player as a
 * horizontal move target. onFalse returns true once the next fade step would drop below one step
 * of alpha.
 */
using UnityEngine;

public class HangmanFloorScript : TextNonDirectionPressButton {

    private const string ON_MOVE = "onMoveTo";

    private const float TICK_FULL = 1f;
    private const float ONE_TICK = 0.12f;

    private int currentFalse;

    public PangPlayerScript player;

    protected override void init() {
        base.init ();
        gameObject.SetActive (true);
        currentFalse = 0;
        setCurrentImage (currentFalse);
    }

    public void reset() {
        gameObject.SetActive (true);
        currentFalse = 0;
        setCurrentImage (currentFalse);
    }

    private bool setCurrentImage (int currentCount) {
        // Alpha is 1 - 0.12 per miss: after 7 misses it is 0.16 and is applied, and after 8 it
        // would be 0.04, so the colour stays as it is and true is returned.
        float changingAlpha = TICK_FULL - ONE_TICK * currentCount;
        if (changingAlpha < ONE_TICK) {
            return true;
        }
        Color changedColor = GetComponent<SpriteRenderer> ().color;
        changedColor.a = changingAlpha;
        GetComponent<SpriteRenderer> ().color = changedColor;
        return false;
    }

    public bool onFalse() {
        currentFalse++;
        return setCurrentImage (currentFalse);
    }

    public void onWin() {
    }

    public void onLose() {
        gameObject.SetActive (false);
    }

    private void setImage(Sprite image) {
        transform.GetComponent<SpriteRenderer> ().sprite = image;
    }

    protected override void onButtonPressed() {
        // Only the pressed x is sent, while the player keeps its own y, and a player without
        // onMoveTo is not an error.
        player.SendMessage (ON_MOVE, new Vector2 (pressedPosition.x, player.transform.position.y), SendMessageOptions.DontRequireReceiver);
    }
}
