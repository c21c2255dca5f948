/*
 * Places a floating sprite at a random spot on start and drifts it each physics step, mirroring it
 * across x = 0 when it leaves the horizontal band.
 */
using UnityEngine;

public class FloatingObjectScript : MonoBehaviour {
	private const int RANGE_X_MIN = -11;
	private const int RANGE_X_MAX = 11;

	Vector2 movement = Vector2.zero;
	
	private void init(Vector2 movementInput, Vector2 positionInput) {
		movement = movementInput;
		transform.position = positionInput;
	}

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes 12, so the loop rejects 10 and leaves only 9 or 11.
		int order = Random.Range(9,12);
		while(order == 10)
		{
			order = Random.Range(9,12);
		}
		GetComponent<SpriteRenderer>().sortingOrder = order;
		Vector2 positon = new Vector2(Random.Range(-10f,11f), Random.Range(-2f,5f));
		// The drift has the opposite sign to x, so x = 5 gives a step between -0.005 and -0.01,
		// carrying the object back toward the centre.
		float moveX = Random.Range(-positon.x*0.001f,-positon.x*0.002f);
		float moveY = Random.Range(-0.001f,0.001f);
		Vector2 movement = new Vector2(moveX, moveY);
		init(movement,positon);
	}
	
	/// <summary>
	/// Translate moves by the field set in init, not by Start's local of the same name.
	/// </summary>
	void FixedUpdate() {
		transform.Translate(movement);
		// Outside -11..11, x is mirrored, so x = 11.2 becomes -11.2 and the drift continues from
		// the other side.
		if(transform.position.x < RANGE_X_MIN)
			transform.position = new Vector2(-transform.position.x,transform.position.y);
		else if(transform.position.x > RANGE_X_MAX)
			transform.position = new Vector2(-transform.position.x,transform.position.y);
	}
}
