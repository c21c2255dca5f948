/*
 * Moves a hand icon in a loop from a start point toward a target, as a pointing hint. setMovement
 * places the icon at the start. Each physics step then nudges it 0.1 units toward the target, and
 * it jumps back to the start once it gets close.
 */
using UnityEngine;

public class HandIconScript : MonoBehaviour {
	
	private const float POSITION_GAP_MAGNITUDE = 0.1f;
	
	private Vector2 positionToMove;
	private Vector2 positionFrom;
	private bool isReachedMessageSent;
	
	public HandIconScript (){}

	#region methods
	private void checkCollision()
	{
		
		if(!isReachedMessageSent)
		{	
			// The step length is always 0.1 whatever the distance, so the speed is fixed per
			// physics step.
			Vector2 directionNormalized = (positionToMove - (Vector2)transform.position).normalized;
			transform.Translate(directionNormalized * POSITION_GAP_MAGNITUDE);
			
			// Within 0.1 of the target the icon snaps back to the start, and the next steps repeat
			// the trip.
			if((positionToMove - (Vector2)transform.position).magnitude < POSITION_GAP_MAGNITUDE)
			{
				transform.position = positionFrom;
			}
		}
	}
	#endregion methods
	   
	#region Unity-override
	void FixedUpdate () { 
		checkCollision();
	}
	#endregion Unity
	
	#region methodsOutside
	/// <summary>
	/// This resets the flag, so the looping motion runs while the flag stays false.
	/// </summary>
	public void setMovement(Vector2 positionFromInput, Vector2 positionToInput)
	{
		positionFrom = positionFromInput;
		transform.position = positionFrom;
		positionToMove = positionToInput;
		isReachedMessageSent = false;
	}
	#endregion methodsOutside
}
