/*
 * Displays a combo count as a row of digit objects built from a prefab and hides it shortly after
 * the last update. Each call to setComboNumber replaces the previous digits and restarts the timer
 * for goAway, which hides the counter and clears the digits again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComboCounterScript : MonoBehaviour {
    private const float POSITION_X_GAP = -1f;

    private List<ComboNumberScript> comboNumbers;
    public Sprite comboText;

    public ComboNumberScript comboNumberPrefab;
    public GameObject numbersHolder;

    public void setComboNumber(int comboNumber, Vector2 objectPosition) {
        // The counter moves first because the digits are placed relative to numbersHolder.
        transform.position = new Vector2 (objectPosition.x, objectPosition.y);
        setComboNumber (comboNumber);
    }

    public void setComboNumber(int comboNumber) {
        // A count of zero or less builds nothing but still restarts the hide timer.
        if (comboNumber > 0) {
            //init number holders
            if (comboNumbers == null) {
                comboNumbers = new List<ComboNumberScript> ();
            }
            if (comboNumbers.Count >= 0) {
                // Detaching leaves the holder empty at once; Destroy only takes effect at the end
                // of the frame, so the entries still compare non-null and RemoveAll empties the
                // list.
                numbersHolder.transform.DetachChildren();
                foreach (ComboNumberScript number in comboNumbers) {
                    Destroy (number.gameObject);
                }
                comboNumbers.RemoveAll (item => item != null);
            }
            
            gameObject.SetActive (true);
            int currentComboNumber = comboNumber;
            int currentDigit = 0;
            // Digits are produced least significant first, each one unit further left: 127 puts 7
            // at the holder's x, 2 at x - 1 and 1 at x - 2, all 0.1 above it.
            while (true) {
                int digitNumber = currentComboNumber % 10;
                currentComboNumber = currentComboNumber / 10;
                GameObject newNumber = GameObject.Instantiate (comboNumberPrefab.gameObject);
                ComboNumberScript newNumberScript = newNumber.GetComponent<ComboNumberScript> ();
                newNumberScript.setComboNumber (digitNumber);
                newNumber.transform.position = new Vector2 (numbersHolder.transform.position.x + currentDigit * POSITION_X_GAP, numbersHolder.transform.position.y + 0.1f);
                newNumber.transform.SetParent (numbersHolder.transform);
                comboNumbers.Add (newNumberScript);
                if (currentComboNumber > 0) {
                    currentDigit++;
                } else {
                    break;
                }
            }
        }
        // Hides the counter and destroys its digits 0.5 s after the latest combo.
        CancelInvoke ("goAway");
        Invoke ("goAway", 0.5f);
    }

    private void goAway() {
        gameObject.SetActive (false);
        if (comboNumbers != null && comboNumbers.Count > 0) {
            numbersHolder.transform.DetachChildren();
            foreach (ComboNumberScript number in comboNumbers) {
                Destroy (number.gameObject);
            }
            comboNumbers.RemoveAll (item => item != null);
        }
    }
}
