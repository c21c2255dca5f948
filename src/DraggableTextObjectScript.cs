/*
 * Base for tiles that follow a finger: a press stores the tile's position and its offset from the
 * press point, and each move keeps that offset.
 */
using UnityEngine;

public abstract class DraggableTextObjectScript : TextButton {
	private Vector2 positionGap;
	private bool isDraggable;
	protected Vector3 positionTouchStarted;
	
	protected override void init(){
		base.init();
		isDraggable=true;
		isDirectionButton=true;
	}
	
	protected override void onButtonPressed(){
		if(isDraggable){
			positionTouchStarted=transform.position;
			// A press at (3,2) on a tile at (2,2) gives a gap of (1,0), so a move to (5,4) puts
			// the tile at (4,4).
			positionGap=pressedPosition-(Vector2)transform.position;
		}
	}

	protected override void onDirectionButtonMoved (Vector2 positionInput){
		if(isDraggable){
			transform.position = positionInput-positionGap;
		}
	}
	
	public void setDraggable(bool isDraggableInput){
		isDraggable=isDraggableInput;
	}
}
