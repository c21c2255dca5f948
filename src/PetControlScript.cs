/*
 * Turns a press into a walk order by sending the inherited press position to the player as the
 * argument of "onWalkTo".
 */
using UnityEngine;

public class PetControlScript : TextNonDirectionPressButton {

    public GameObject player;

    private void movePlayer(Vector2 positionToMove)
    {
        player.SendMessage("onWalkTo", positionToMove, SendMessageOptions.DontRequireReceiver);
    }

    protected override void onButtonPressed()
    {
        movePlayer(pressedPosition);
    }
}
