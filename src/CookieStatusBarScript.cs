/*
 * Tracks cookies eaten toward a total and draws progress as an on-screen bar with an icon. initBar
 * has to run before drawing: it projects the object's world position and a fixed-size rectangle to
 * screen space, and it sets the target number of stages. setCookies starts a part and onEaten adds
 * one cookie with a sound. onPartFinished saves a checkpoint, and semiResetCookies rolls back to
 * it.
 */
using UnityEngine;

public class CookieStatusBarScript : MonoBehaviour {


    private const float BAR_LENGTH_IN_WORLD = 6.5f;
    private const float BAR_HEIGHT_IN_WORLD = 0.8f;

    public Texture2D writingIcon;
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;

    public int totalCookies;

    public int currentCookies;

    private int previousCookies;

    private int numberOfStages;
    private int clearedStages;

    private Vector2 barBegin;
    private Vector2 barEnd;

    private float barWidth;
    private float barHeight;

    public AudioClip strawberryClip;

    private AudioSource audioSource;


    public void initBar(int numberOfStagesInput)
    {
        numberOfStages = numberOfStagesInput;
        clearedStages = 0;

        audioSource = GetComponent<AudioSource>();

        // WorldToScreenPoint gives a y that grows upward, while GUI.DrawTexture measures y
        // downward. The world y is negated before projecting to map between the two.
        Vector3 barBeginOnScreen = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, -transform.position.y, transform.position.z));

        barBegin = new Vector2(barBeginOnScreen.x, barBeginOnScreen.y);

        Vector3 barEndOnScreen = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x + BAR_LENGTH_IN_WORLD, -transform.position.y - BAR_HEIGHT_IN_WORLD, transform.position.z));

        barEnd = new Vector2(barEndOnScreen.x, barEndOnScreen.y);

        barWidth = barEnd.x - barBegin.x;
        // The end point is BAR_HEIGHT_IN_WORLD lower in world space, so its screen y is smaller
        // and begin minus end gives a positive height.
        barHeight = barBegin.y - barEnd.y;
    }

    public bool isFinished()
    {
        // Compares for exact equality, so a zero total with zero cookies also counts as finished.
        return (totalCookies == currentCookies);
    }

    public void setCookies(int totalCookiesInput)
    {
        totalCookies = totalCookiesInput;
        currentCookies = 0;

        previousCookies = 0;
    }

    /// <summary>
    /// Rolls back the cookies eaten since the last onPartFinished checkpoint. Right after
    /// setCookies, that checkpoint is zero.
    /// </summary>
    public void semiResetCookies()
    {
        currentCookies = previousCookies;
    }

    public void onEaten()
    {
        audioSource.PlayOneShot(strawberryClip);
        currentCookies++;
    }

    public void onPartFinished()
    {
        previousCookies = currentCookies;
    }

    public bool onCharacterClear()
    {
        clearedStages++;

        // With numberOfStages 3, the third call returns true, and every later call also returns
        // true.
        return (clearedStages >= numberOfStages);
    }

    void OnGUI()
    {

        // Nothing is drawn until a total is set, which also avoids dividing by zero below.
        if(totalCookies != 0)
        {
            // Each cookie fills an equal share of the bar. With a 300-pixel bar and 10 cookies, 4
            // eaten fill 120 pixels.
            float unitWidth = barWidth / totalCookies;

            GUI.DrawTexture(new Rect(barBegin.x, barBegin.y, barWidth, barHeight), emptyProgressBar);
            GUI.DrawTexture(new Rect(barBegin.x, barBegin.y, unitWidth * currentCookies, barHeight), fullProgressBar);
            // The icon is a square 1.5 bar heights wide. It is shifted up and left by 0.4 bar
            // heights so it overlaps the bar's left end.
            GUI.DrawTexture(new Rect(barBegin.x - barHeight * 0.4f, barBegin.y - barHeight * 0.4f, barHeight * 1.5f, barHeight * 1.5f), writingIcon);
        }
        
        
    }

}
