/*
 * Steps through hangman sprites, one per wrong answer, and ends on the lose sprite; init or reset
 * must run first to show the first sprite.
 */
using UnityEngine;

public class HangmanImageScript : MonoBehaviour {
    public Sprite[] hangmanImages;
    public Sprite hangmanImageWin;
    public Sprite hangmanImageLose;

    private int currentFalse;

    public void init() {
        currentFalse = 0;
        setCurrentImage ();
    }

    public void reset() {
        currentFalse = 0;
        setCurrentImage ();
    }
    private void setCurrentImage () {
        setImage (hangmanImages [currentFalse]);
    }

    public bool onFalse() {
        currentFalse++;
        // With 6 sprites, the sixth miss shows the lose sprite and returns true instead of
        // indexing past the end.
        if (currentFalse >= hangmanImages.Length) {
            onLose ();
            return true;
        }
        setCurrentImage ();
        return false;
    }

    public void onWin() {
        setImage (hangmanImageWin);
    }

    private void onLose() {
        setImage (hangmanImageLose);
    }

    private void setImage(Sprite image) {
        transform.GetComponent<SpriteRenderer> ().sprite = image;
    }
}
