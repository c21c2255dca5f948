/*
 * A text box made of a child sprite and a child text mesh; on start, init draws the text one
 * sorting order above the sprite in the same sorting layer. The methods set the text to a single
 * character, scale the box, show or hide the text renderer, and switch the text between black,
 * red, a configurable blue or any color. The current character is drawn blue at 1.5 times scale,
 * and any other character is drawn black at normal scale.
 */
using UnityEngine;

public class TextBox : TextScript {

	private const float SIZE_NORMAL = 1f;
	private const float SIZE_LARGER = 1.5f;

	public Color customBlue;


    // Use this for initialization
    void Start () {
		init ();
	}

	protected void initLayersOrder(){
		// Only runs when both a child sprite and a child text mesh exist; otherwise sorting is
		// left as it was.
		if (this.GetComponentInChildren<SpriteRenderer> () != null && this.GetComponentInChildren<TextMesh> ()!=null) {
			int layerID = this.GetComponentInChildren<SpriteRenderer> ().sortingLayerID;
			int layerOrder = this.GetComponentInChildren<SpriteRenderer> ().sortingOrder;
			this.GetComponentInChildren<MeshRenderer> ().sortingLayerID = layerID;
			// One order above the sprite keeps the text in front of its own background.
			this.GetComponentInChildren<MeshRenderer> ().sortingOrder = layerOrder + 1;

		}
	}

	protected Transform getChildImage(){
		return this.GetComponentInChildren<SpriteRenderer> ().transform;
	}

	protected override void init(){
		base.init ();
		this.initLayersOrder ();
	}
		
	public string getText(){
		return this.GetComponentInChildren<TextMesh> ().text;
	}

	public void setText(char character){
		this.GetComponentInChildren<TextMesh> ().text = character.ToString ();
	}

	public void setSize(float size){
		
		this.transform.localScale = new Vector2 (size,size);
	}
  

	public void setTextSize(float size){
		this.GetComponentInChildren<TextMesh> ().characterSize = size;
	}
		

	public void setActive(bool value){
		this.gameObject.SetActive (value);
	}

	public void hideText(){
		// Hides the text by disabling its renderer, so the text string itself is kept.
		this.GetComponentInChildren<MeshRenderer> ().enabled = false;
	}

	public void showText(){
		this.GetComponentInChildren<MeshRenderer> ().enabled = true;
	}

	public void setTextColorBlack(){
		this.GetComponentInChildren<TextMesh> ().color = Color.black;
	}

	public void onCurrentCharacter(){
		setTextColorBlue ();
		setSize (SIZE_LARGER);
	}

	public void onNotCurrentCharacter(){
		setTextColorBlack ();
		setSize (SIZE_NORMAL);
	}
 
	public void setTextColorBlue(){
		this.GetComponentInChildren<TextMesh> ().color = this.customBlue;
	}

	public void setTextColorRed(){
		this.GetComponentInChildren<TextMesh> ().color = Color.red;
	}

	public void setTextColor(Color color){
		this.GetComponentInChildren<TextMesh> ().color = color;
	}

}
