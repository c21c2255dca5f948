/*
 * Shows a balloon sprite for the hearts left after a number of wrong answers and sets off the
 * burst effect in its child BaloonBoomScript.
 */
using UnityEngine;

public class BaloonScript : MonoBehaviour {
    public Sprite[] baloons;


    private bool isOn;

    //wrongInput: wrongNumber. meaning heart will be given (baloons.length - wrongInput)
    public bool setBaloon(int wrongInput) {
        bool isBoom = false;
        // With 5 sprites and 2 wrong answers, 3 hearts remain: sprite index 2 is shown and the
        // burst plays at the spot for count 3.
        int currentHeartNumber = baloons.Length - wrongInput;
        // Out-of-range counts return false with no sound or effect.
        if (currentHeartNumber < 0 || currentHeartNumber > baloons.Length) {
            return false;
        }

        //boom
        GetComponentInChildren<BaloonBoomScript> ().boomBaloon (currentHeartNumber);
        // Zero hearts clears the sprite and returns true, which tells the caller the last balloon
        // is gone.
        if (currentHeartNumber == 0) {
            GetComponent<SpriteRenderer> ().sprite = null;
            isBoom = true;
        } else {
            int baloonNumber = currentHeartNumber-1;
            GetComponent<SpriteRenderer> ().sprite = baloons[baloonNumber];
        }
        GetComponent<AudioSource> ().Play ();
        return isBoom;
    }

    private void init(bool isOnInput) {
        isOn = isOnInput;
        if (isOn) {
            gameObject.SetActive (true);
        } else {
            gameObject.SetActive (false);
        }
    }
}
