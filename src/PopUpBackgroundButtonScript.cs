/*
 * Menu button that hides its own GameObject when pressed, closed or when another pop-up opens, and
 * can set its main text.
 */
using UnityEngine;

public class PopUpBackgroundButtonScript : MenuButtonScript
{
    public TextScript mainText;

    protected void setActive(bool isToSet)
    {
        gameObject.SetActive(isToSet);
    }

    #region common
    public void onCloseClicked()
    {
        setActive(false);
    }

    void onClosePressed()
    {
        setActive(false);
    }
    #endregion
    #region PopUp
    /// <summary>
    /// Runs the base menu press handling first, then deactivates the pop-up, so the base handler
    /// still runs while the object is active.
    /// </summary>
    protected override void onButtonPressed()
    {
        base.onButtonPressed();
        setActive(false);
    }

    public void setPopUpActive(bool isOn)
    {
        setActive(isOn);
    }

    public void onAnotherPopUpOpen()
    {
        setActive(false);
    }

    public void setMainText(string inputText)
    {
        mainText.setText(inputText);
    }
    #endregion
} // class PopUpBackgroundButtonScript
