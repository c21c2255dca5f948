/*
 * Drag-to-scroll control that moves scrollObject, and the optional player with it, only along the
 * y axis. A press records both start positions. Each drag move sets y to the start y minus the
 * drag offset, then clamps the result between downLimit and upLimit.
 */
using UnityEngine;

public class VerticalScrollScript : JALVETRAButton {
	public GameObject scrollObject;
	public GameObject player;
	protected Vector3 positionTouchStarted;
	protected Vector3 objectPressed;
	protected Vector3 playerPressed;
	
	public float upLimit;
	public float downLimit;
	
	
	public VerticalScrollScript(){}
	
	protected override void init()
	{
		isDirectionButton = true;
	}
	
	public void setScrollLimit(float upLimitInput, float downLimitInput)
	{
		upLimit = upLimitInput;
		downLimit = downLimitInput;
	}
	
	protected override void onButtonPressed()
	{
		objectPressed = scrollObject.transform.position;
		
		if(player != null)
		{
			playerPressed = player.transform.position;	
		}
	}
	
	protected override void onButtonUnpressed()
	{
		
	}
	
	protected override void onDirectionButtonMoved(Vector2 positionInput)
	{
		// The offset is the press point minus the current finger position, so each move is
		// measured from the original press, not from the last frame.
		Vector3 interval = pressedPosition - positionInput;
		
		Vector3 objectMinusInterval = objectPressed - interval;
		Vector3 playerMinusInterval = Vector3.zero;

		if(player != null)
		{
			playerMinusInterval = playerPressed - interval;	
		} 
		
		// When the object starts inside the limits, it moves and is then pulled back by its
		// overshoot. With upLimit 10, a target y of 12 is corrected by −2 to 10, and the player
		// shifts by the same amount.
		if((scrollObject.transform.position.y <= upLimit && scrollObject.transform.position.y >= downLimit )) {
			scrollObject.transform.position = new Vector3(scrollObject.transform.position.x, objectMinusInterval.y, scrollObject.transform.position.z);
			if(player != null)
			{
				player.transform.position = new Vector3(player.transform.position.x, playerMinusInterval.y, player.transform.position.z)   ;
			}
			
			// fix
			if(scrollObject.transform.position.y > upLimit)
			{
				float scrollOutOfUpBound = scrollObject.transform.position.y  - upLimit;
				scrollObject.transform.Translate(0, -scrollOutOfUpBound, 0);
				if(player != null)
				{
					player.transform.Translate(0, -scrollOutOfUpBound, 0);	
				}
			} else if(scrollObject.transform.position.y < downLimit){
				float scrollOutOfDownBound = scrollObject.transform.position.y  - downLimit;
				scrollObject.transform.Translate(0, -scrollOutOfDownBound, 0);
				if(player != null)
				{
					player.transform.Translate(0, -scrollOutOfDownBound, 0);	
				}
			}
		}else if(scrollObject.transform.position.y > objectMinusInterval.y) { // fix upper getting under the Limit
			// When the object is already outside the limits, a move is applied only if it lowers
			// y.
			scrollObject.transform.position = new Vector3(scrollObject.transform.position.x, objectMinusInterval.y, scrollObject.transform.position.z);
			if(player != null)
			{
				player.transform.position = new Vector3(player.transform.position.x, playerMinusInterval.y, player.transform.position.z);
			}
		}
		
		
	}

}
