/*
 * Resets and recolours the hangman keys under this object.
 */
using UnityEngine;

public class HangmanKeyboardScript : MonoBehaviour {
    public void reset() {
        for (int i = 0; i < transform.childCount; i++) {
            // Only direct children are reactivated, which brings back keys hidden after being
            // pressed.
            transform.GetChild (i).gameObject.SetActive (true);
        }
    }

    public void setButtonsGray() {
        // Passing true includes inactive keys, so keys that are currently hidden get the same
        // colour when they come back.
        HangmanKeyScript[] keyScripts = GetComponentsInChildren<HangmanKeyScript> (true);
        foreach (HangmanKeyScript keyScript in keyScripts) {
            keyScript.setColorGray (true);
        }
    }

    public void setButtonsNormal() {
        HangmanKeyScript[] keyScripts = GetComponentsInChildren<HangmanKeyScript> (true);
        foreach (HangmanKeyScript keyScript in keyScripts) {
            keyScript.setColorGray (false);
        }
    }
}
