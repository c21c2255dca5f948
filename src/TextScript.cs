/*
 * Base text component: on start it draws its own mesh one sorting order above an optional
 * background sprite, then calls init for subclasses.
 */
using UnityEngine;

public class TextScript : MonoBehaviour {

	public SpriteRenderer backgroundImage;
   
	// Use this for initialization
	void Start () {
		if (this.backgroundImage != null) {
			string layerName = this.backgroundImage.sortingLayerName;
			int layerOrder = this.backgroundImage.sortingOrder;
			MeshRenderer meshRenderer = this.GetComponent<MeshRenderer> ();
			meshRenderer.sortingLayerName = layerName;
			meshRenderer.sortingOrder = layerOrder + 1;
		}

		init ();
	}

	protected virtual void init(){

	}
		
	public void setText(string inputText){
		// Prefers a text mesh on this object and falls back to one in a child; if neither exists,
		// the call does nothing.
		if(this.GetComponent<TextMesh>()){
			this.GetComponent<TextMesh> ().text = inputText;
		}else if(this.GetComponentInChildren<TextMesh> ()){
			this.GetComponentInChildren<TextMesh> ().text = inputText;
		}

	}

}
