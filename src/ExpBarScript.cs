/*
 * Draws an experience bar with immediate-mode GUI textures over a spot in the world. initExpBar
 * projects the bar's corners to screen points and stores the values, and OnGUI draws nothing until
 * initExpBar has been called with a positive maximum.
 */
using UnityEngine;

public class ExpBarScript : MonoBehaviour {
    private const float BAR_LENGTH_IN_WORLD = 4f;
    private const float BAR_HEIGHT_IN_WORLD = 0.7f;

    private Vector2 barBegin;
    private Vector2 barEnd;
    private float barWidth;
    private float barHeight;

    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;

    private int expFull = -1;
    private int expCurrent = -1;

    private bool isOn = true;

    //setters
    public void setOnOff(bool onOff) {
        isOn = onOff;
    }

    public void initExpBar(int expCurrentInput, int expFullInput) {
        //calculating progress bar size and position using screen point
        Vector3 barBeginOnScreen = Camera.main.WorldToScreenPoint (new Vector3 (transform.position.x, -transform.position.y, transform.position.z));
        barBegin = new Vector2 (barBeginOnScreen.x, barBeginOnScreen.y);
        Vector3 barEndOnScreen = Camera.main.WorldToScreenPoint (new Vector3 (transform.position.x + BAR_LENGTH_IN_WORLD, -transform.position.y-BAR_HEIGHT_IN_WORLD, transform.position.z));
        barEnd = new Vector2 (barEndOnScreen.x, barEndOnScreen.y);

        barWidth = barEnd.x- barBegin.x;
        barHeight = barBegin.y - barEnd.y;
        expCurrent = expCurrentInput;
        expFull = expFullInput;
    }

    //draw texture
    void OnGUI() {
        if (isOn && expFull > 0) {
            // With a 200-pixel bar, maximum 10 and current 3, the filled part is 20 * 3 = 60
            // pixels wide; a current value above the maximum is not clamped.
            float lengthCurrentExp = barWidth / expFull;
            GUI.DrawTexture (new Rect (barBegin.x, barBegin.y, barWidth, barHeight), emptyProgressBar);
            GUI.DrawTexture (new Rect (barBegin.x, barBegin.y, lengthCurrentExp * expCurrent, barHeight), fullProgressBar);
        }
    }
}
