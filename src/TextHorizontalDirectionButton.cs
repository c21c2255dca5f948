using UnityEngine;
/// <summary>
/// Left Right input
/// </summary>

public abstract class TextHorizontalDirectionButton : TextButton
{
    //For calling method
    protected const string ON_RIGHT_CLICKED = "onRightClicked";
    protected const string ON_LEFT_CLICKED = "onLeftClicked";
    protected const string ON_LEFT_UNPRESSED = "onLeftUnpressed";
    protected const string ON_RIGHT_UNPRESSED = "onRightUnpressed";


    /// <summary>
    /// Sensitivity of the button, if the slide is bigger than that the button will know as slided
    /// </summary>
    private const float TOUCH_SENSITIVITY = 0.6f;

    /// <summary>
    /// Object that gets event from this button
    /// </summary>
    public GameObject playerObject;

    /// <summary>
    /// Drag length is measured from the last reported position, so a long slide fires one event per
    /// 0.6 units moved.
    /// </summary>
    protected override void onDirectionButtonMoved(Vector2 positionInput)
    {
        float currentIncline = touchedPosition.x - pressedPosition.x;
        //now distance is absorbed 
        if (Mathf.Abs(currentIncline) > TOUCH_SENSITIVITY)
        {
            if (currentIncline > 0)
            {
                onTouchMovedToRight();
                // Moving the reference point forward makes the next event need another full 0.6
                // units.
                pressedPosition = touchedPosition;
            }
            else
            {
                onTouchMovedToLeft();
                pressedPosition = touchedPosition;
            }
        }
        else
        {
        }
    }

    // Used to Send the event to player object
    protected void onTouchMovedToLeft()
    {
        // DontRequireReceiver keeps a missing handler on the player object from raising an error.
        playerObject.SendMessage(ON_LEFT_CLICKED, SendMessageOptions.DontRequireReceiver);
    }
    protected void onTouchMovedToRight()
    {
        playerObject.SendMessage(ON_RIGHT_CLICKED, SendMessageOptions.DontRequireReceiver);
    }
}
