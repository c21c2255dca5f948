/*
 * Plays a balloon-burst animation at one of five fixed spots chosen by the remaining heart count.
 * Start hides the sprite, and boomBaloon moves the object to the spot for that count and fires the
 * Animator's Boom trigger.
 */
using UnityEngine;

public class BaloonBoomScript : MonoBehaviour {
    private readonly Vector2 POSITION_BOOM_1 = new Vector2(0.52f, 0.18f);
    private readonly Vector2 POSITION_BOOM_2 = new Vector2(-0.55f, 0.1f);
    private readonly Vector2 POSITION_BOOM_3 = new Vector2(0.32f, 0.62f);
    private readonly Vector2 POSITION_BOOM_4 = new Vector2(-0.41f, 0.56f);
    private readonly Vector2 POSITION_BOOM_5 = new Vector2(-0.07f, 0.76f);

    public void boomBaloon (int baloonNumber) {
        // Counts 4 down to 0 map to spots 1 to 5; any other value keeps the current position but
        // still plays the animation.
        switch (baloonNumber) {
            case 4:
                transform.localPosition = POSITION_BOOM_1;
                break;
            case 3:
                transform.localPosition = POSITION_BOOM_2;
                break;
            case 2:
                transform.localPosition = POSITION_BOOM_3;
                break;
            case 1:
                transform.localPosition = POSITION_BOOM_4;
                break;
            case 0:
                transform.localPosition = POSITION_BOOM_5;
                break;
        }
        Debug.Log ("POSITION: " + transform.localPosition.ToString ());
        GetComponent<Animator>().SetTrigger ("Boom");
    }

    void Start() {
        GetComponent<SpriteRenderer> ().enabled = false;
    }
}
