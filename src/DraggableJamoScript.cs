/*
 * A draggable text tile for one character. init stores the owning WordScene1Main, a kind and a
 * line position, sets the text, and picks one of three sprites by kind. A press first runs the
 * base drag setup, which records the start position, then calls the owner's onJamoPressed. A
 * release asks the owner isContainedIn. goBack puts the tile back where the last press began.
 */
using UnityEngine;

public class DraggableJamoScript : DraggableTextObjectScript {
	private WordScene1Main mainObject;
	private int sungKind;
	private int positionInLine;
	private char currentJamo;

	public Sprite spriteCho;
	public Sprite spriteJung;
	public Sprite spriteJong;

	protected override void onButtonPressed(){
		base.onButtonPressed();
		Debug.Log (currentJamo+" pressed");
		mainObject.onJamoPressed (this);
	}

	protected override void onButtonUnpressed(){
		Debug.Log (currentJamo+" unpressed");
		mainObject.isContainedIn (this);
	}

	public void init(WordScene1Main mainInput, int sungKindInput, int positionInLineInput, char charInput){
		mainObject = mainInput;
		sungKind = sungKindInput;
		positionInLine = positionInLineInput;
		setText (charInput);

		// A kind other than the three constants leaves the child sprite unchanged.
		switch(sungKind){
		case WordScene1Main.SUNG_CHO:
			GetComponentInChildren<SpriteRenderer> ().sprite=spriteCho;
			break;
		case WordScene1Main.SUNG_JUNG:
			GetComponentInChildren<SpriteRenderer> ().sprite=spriteJung;
			break;
		case WordScene1Main.SUNG_JONG:
			GetComponentInChildren<SpriteRenderer> ().sprite=spriteJong;
			break;
		}
	}

	public void setAudioSource(AudioSource audioSourceInput){
		audioSource=audioSourceInput;
	}

	public void setText(char character){
		base.setText (character);
		currentJamo = character;
	}
	
	public char getCurrentJamo(){
		return currentJamo;
	}

	public int PositionInLine{
		get{return positionInLine;}
	}

	public void goBack(){
		Debug.Log ("going back "+currentJamo);
		// positionTouchStarted is written by the base press handler only while dragging is
		// enabled.
		transform.position=positionTouchStarted;
	}

	public void reset(){
	}
}
