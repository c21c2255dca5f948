using UnityEngine;
/// <summary>
/// Pressing UI where no direction required
/// </summary>
public abstract class TextNonDirectionPressButton : TextButton
{
    /// <summary>
    /// Press-only buttons ignore release and movement.
    /// </summary>
    protected override void onButtonUnpressed()
    {
        //nothing required
    }

    protected override void onDirectionButtonMoved(Vector2 positionInput)
    {
    }
}
