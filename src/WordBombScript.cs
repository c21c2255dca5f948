/*
 * Places a word bomb on a circle around the origin and sends it straight at the planet. It is
 * destroyed when it touches the planet or the player.
 */
using UnityEngine;

public class WordBombScript : TextBox {
	private const float WORD_BOMB_HEIGHT=4f;
	private GameObject planet;

	public void init(GameObject inputPlanet, float angle){
		// Angle 0 gives (4,4), about 5.66 units out. Velocity is set once at unit speed, so later
		// planet moves are not followed.
		Vector2 position=Quaternion.Euler(0, 0, angle)*new Vector3(WORD_BOMB_HEIGHT,WORD_BOMB_HEIGHT);
		transform.position=position;
		planet=inputPlanet;
		setMovement();
	}
	
	private void setMovement(){
		Vector2 direction=(planet.transform.position-transform.position).normalized;
		GetComponent<Rigidbody2D>().velocity=direction;
	}
	
	private void OnTriggerEnter2D (Collider2D other){
		if(other.CompareTag("WordGamePlanet")){
			Destroy (gameObject);
		}
		else if(other.CompareTag("WordGamePlayer")){
			Destroy (gameObject);
		}
	}
}
