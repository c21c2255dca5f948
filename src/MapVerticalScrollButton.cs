/*
 * Drag-scrolls a map object vertically between downLimit and upLimit. A press stores the map's
 * position. Each drag move then sets the map's y to that stored y shifted by the finger's travel
 * since the press, keeps x and z, and pushes the result back inside the limits.
 */
using UnityEngine;

public class MapVerticalScrollButton : JALVETRAButton {

	public GameObject map;
	protected Vector3 positionTouchStarted;
	protected Vector3 mapPressed;
	public float upLimit;
	public float downLimit;
	protected int WORD_STUDY_SELECTOR_Y_ADDER = 3;

	protected override void init()
	{
		isDirectionButton = true;
	}

	public void setScrollLimit (float upLimitInput, float downLimitInput)
	{
		upLimit = upLimitInput;
		downLimit = downLimitInput;

	}

	protected override void onButtonPressed ()
	{
		mapPressed = map.transform.position;
	}

	protected override void onButtonUnpressed ()
	{
	}

	protected override void onDirectionButtonMoved (Vector2 positionInput)
	{
		// Dragging up 2 units gives a difference y of -2, so the target y is the stored y plus 2.
		var difference = pressedPosition - positionInput;
		var  correctPosition = mapPressed - (Vector3) difference;

			// This first pass moves and clamps whenever the map sits on the allowed side of at
			// least one limit. It skips the move and only logs when the map is above upLimit and
			// below downLimit at once, which requires downLimit to be above upLimit.
			if (map.transform.position.y <= upLimit)
			{
				if (map.transform.position.y >=downLimit)
				{
					map.transform.position = new Vector3(map.transform.position.x, correctPosition.y, map.transform.position.z);
					if (map.transform.position.y > upLimit)
					{
						// Pulls the map back by its overshoot: with upLimit 5 and a target of 7,
						// the offset is 2 and the map ends at 5.
						var offset = map.transform.position.y - upLimit; 
						map.transform.Translate (0, -offset, 0);
					}
					else if (map.transform.position.y <= downLimit)
					{
						var offset = map.transform.position.y - downLimit; 
						map.transform.Translate (0, -offset, 0);
					}

				}
				else
				{
					Debug.Log ("Wrong downlimit");
					map.transform.position = new Vector3(map.transform.position.x, correctPosition.y, map.transform.position.z);
					if (map.transform.position.y > upLimit)
					{
						var offset = map.transform.position.y - upLimit; 
						map.transform.Translate (0, -offset, 0);
					}
					else if (map.transform.position.y <= downLimit)
					{
						var offset = map.transform.position.y - downLimit; 
						map.transform.Translate (0, -offset, 0);
					}
				}
			}
			else if (map.transform.position.y >= downLimit)
			{
				Debug.Log ("Wrong uplimit");
				map.transform.position = new Vector3(map.transform.position.x, correctPosition.y, map.transform.position.z);
				if (map.transform.position.y > upLimit)
				{
					var offset = map.transform.position.y - upLimit; 
					map.transform.Translate (0, -offset, 0);
				}
				else if (map.transform.position.y <= downLimit)
				{
					var offset = map.transform.position.y - downLimit; 
					map.transform.Translate (0, -offset, 0);
				}
			}
			else
			{
				Debug.Log ("Both wrong");
			}

		// If the map is now inside both limits, the move is repeated and clamped, then the method
		// returns. Otherwise the map moves only when the target lies below its current y.
		if (map.transform.position.y <= upLimit)
		{
			if (map.transform.position.y >=downLimit)
			{
				map.transform.position = new Vector3(map.transform.position.x, correctPosition.y, map.transform.position.z);
				if (map.transform.position.y > upLimit)
				{
					var offset = map.transform.position.y - upLimit; 
					map.transform.Translate (0, -offset, 0);
				}
				else if (map.transform.position.y < downLimit)
				{
					var offset = map.transform.position.y - downLimit; 
					map.transform.Translate (0, -offset, 0);
				}

				return;

			}
		}
		if (map.transform.position.y > correctPosition.y)
		{
			map.transform.position = new Vector3(map.transform.position.x, correctPosition.y, map.transform.position.z);
		}

	}

}
