/*
 * A text box that swaps its child sprite between a consonant look and a vowel look. setJaum and
 * setMoum are the public entry points, and both record the chosen state.
 */
using UnityEngine;

public class MoumBox : TextBox {

    public Sprite spriteMoum;
    public Sprite spriteJaum;

    private const int STATE_JAUM = 0;
    private const int STATE_MOUM = 1;

    private int jamoState;


    private void setState(int stateInput)
    {
        jamoState = stateInput;
        
        // Any other state value is stored but leaves the sprite unchanged.
        switch(jamoState)
        {
            case STATE_JAUM:
                GetComponentInChildren<SpriteRenderer>().sprite = spriteJaum;
                break;

            case STATE_MOUM:
                GetComponentInChildren<SpriteRenderer>().sprite = spriteMoum;
                break;
        }
    }

    public void setJaum()
    {
        setState(STATE_JAUM);
    }

    public void setMoum()
    {
        setState(STATE_MOUM);
    }

}
