/*
 * Shows the sprite for one decimal digit, using the input modulo 10.
 */
using UnityEngine;

public class ComboNumberScript : MonoBehaviour {

    public Sprite[] comboNumbers;

    public void setComboNumber(int inputNumber) {
        GetComponentInChildren<SpriteRenderer> ().sprite = comboNumbers [inputNumber % 10];
    }
}
