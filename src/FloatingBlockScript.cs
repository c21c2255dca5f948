/*
 * A floating block that shows one sentence character. setKoreanText places it at a random spot
 * inside its own horizontal slot, and FixedUpdate then bobs and sways it around that spot while it
 * is not hit. onHit toggles the hit flag and reports the character to the main object as either
 * hit or released. While the block is hit it stops moving, and any velocity it still has when a
 * collision ends is zeroed. Start records the current position as the centre of motion, so
 * placement has to happen before Start runs.
 */
using System;
using UnityEngine;

public class FloatingBlockScript : TextBox {

    private const String ON_FLOATING_BLOCK_HIT = "onFloatingBlockHit";
    private const String ON_FLOATING_BLOCK_UN_HIT = "onFloatingBlockUnHit";

    /// <summary>
    /// Spawn area: x is split into equal slots across [-7, 7], and y is drawn freely from [1, 3].
    /// </summary>
    private const float X_MIN = -7f;
    private const float X_MAX = 7f;
    private const float Y_MIN = 1f;
    private const float Y_MAX = 3f;

    /// <summary>
    /// Period, in seconds of elapsed time, of the triangle-wave sway computed in getXPosition.
    /// </summary>
    private const float X_FREQUENCY = 4f;

    private SentenceKoreanCharacter koreanCharacter;
    private GameObject mainObject;
    private float baseYSeed;
    private float baseXSeed; 
    private float timeGone;
    private Vector2 basePosition;

    /// <summary>
    /// Starts false in setKoreanText and flips on each onHit call; while it is true,
    /// setSignMovement leaves the position alone.
    /// </summary>
    private bool isHit;

    /// <summary>
    /// Rate of the vertical sine bob, and also the upper bound of the random vertical phase offset
    /// drawn in Start.
    /// </summary>
    public float frequency = 2.5f;
    public float magnitude = 1.5f;
    public float xMovementLength = 2.0f;

    private Vector2 pos;
    private Vector2 startPosition;

    public void setKoreanText(GameObject mainObject, SentenceKoreanCharacter koreanCharacterInput, int count, int total)
    {
        this.mainObject = mainObject;
        this.koreanCharacter = koreanCharacterInput;
        isHit = false;

        setText(koreanCharacter.Korean);

        randomArrange(count, total);
    }

    private void randomArrange(int count, int total) {
        // Splits the 14-unit width into total equal slots and picks x inside slot number count.
        // For example, total 7 and count 2 give a width of 2 and an x range of [-3, -1].
        float xWidth = (X_MAX - X_MIN) / total;

        float randomX = UnityEngine.Random.Range(X_MIN + (count * xWidth), X_MIN + ((1 + count) * xWidth));
        float randomY = UnityEngine.Random.Range(Y_MIN, Y_MAX);

        transform.position = new Vector2(randomX, randomY);
    }

    /// <summary>
    /// The first call marks the block hit and sends the hit message, the next call clears the mark
    /// and sends the un-hit message, and so on alternately; the character is passed each time.
    /// </summary>
    public void onHit() {
        if (isHit)
        {
            isHit = false;
            mainObject.SendMessage(ON_FLOATING_BLOCK_UN_HIT, koreanCharacter, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            isHit = true;
            mainObject.SendMessage(ON_FLOATING_BLOCK_HIT, koreanCharacter, SendMessageOptions.DontRequireReceiver);
        }
    }

	void OnCollisionExit2D(Collision2D coll)
	{
		// A hit block that a collision knocked loose has its velocity zeroed when contact ends, so
		// it does not keep drifting.
		if (isHit)
        {
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
	}

	// Use this for initialization
	void Start() {
        init();

        timeGone = 0;

        // Random phase offsets keep blocks created in the same frame from bobbing and swaying in
        // step.
        baseYSeed = UnityEngine.Random.Range(0f, frequency);
        baseXSeed = UnityEngine.Random.Range(0f, X_FREQUENCY);

        // Centre of motion, taken after randomArrange has placed the block.
        pos = this.transform.position;
	}

	void FixedUpdate() {
        setSignMovement();        
	}

    
    private void setSignMovement() {
        if (isHit)
        {
        }
        else {
            // Only an unhit block advances its clock, so after release it rejoins its path where
            // its phase stopped and snaps back to that path around pos.
            timeGone += Time.deltaTime;

            // Sine offset of amplitude magnitude; with frequency 2.5, one full bob takes about
            // 2π/2.5 ≈ 2.5 seconds.
            float yPosition = UnityEngine.Mathf.Sin((timeGone + baseYSeed) * frequency) * magnitude;

            transform.position = new Vector2(
                pos.x + getXPosition(timeGone + baseXSeed),
                pos.y + yPosition);
        }
    }

    private float getXPosition(float timeGone) {

        float xPosition;

        // Turns elapsed time into a phase in [0, 4L), where L is xMovementLength. The branches
        // below form a triangle wave that rises from 0 to L, falls to -L, then climbs back to 0.
        float timeForward = timeGone % X_FREQUENCY * xMovementLength;

        if (timeForward < 1f * xMovementLength)
        {
            xPosition = timeForward;
        }
        else if (timeForward < (3f * xMovementLength))
        {
            // Example with L = 2 and time 1.5: the phase is 3, which falls in this branch, so x =
            // -3 + 4 = 1.
            xPosition = -timeForward + (2f * xMovementLength);
        }
        else {
            xPosition = (-4f * xMovementLength) + (timeForward);
        }

        return xPosition;
    }
}
