/*
 * A button base class that reads and writes the text of a child text mesh, sets its color and
 * scales the button evenly on x and y.
 */
using UnityEngine;

public abstract class TextButton : JALVETRAButton {


	
	public void setTextColor(Color color){
		this.GetComponentInChildren<TextMesh> ().color = color;
	}

	protected Transform getChildImage(){
		return this.GetComponentInChildren<SpriteRenderer> ().transform;
	}

	/// <summary>
	/// Empty override, so nothing runs here when init is called.
	/// </summary>
	protected 	override void init(){
	}
		
	public string getText(){
		return this.GetComponentInChildren<TextMesh> ().text;
	}

	public void setText(char character){
		this.GetComponentInChildren<TextMesh> ().text = character.ToString ();
	}

	public void setText(string text){
		this.GetComponentInChildren<TextMesh> ().text = text;
	}

	public void setSize(float size){
		this.transform.localScale = new Vector2 (size,size);
	}
  
}
