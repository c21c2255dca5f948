/*
 * A floating word bubble that drifts in a random direction and bounces off walls and other boxes.
 * When hit, it asks the WordGameMapScript on mainObject whether its word is the answer. A correct
 * hit sends onBroken, hides the box, spreads the word's jamo and destroys the box after a second.
 * A wrong hit sends onFalseHeading with the word.
 */
using UnityEngine;

public class WordBoxScript : TextBox {
	private const string ON_BROKEN="onBroken";
	private const string ON_FALSE_HEADING="onFalseHeading";
	private const float SPEED_RATIO = 0.05f;
	private const int CHILD_STRING_SPREADER = 1;
	private const int DESTROYING_TIME=1;

	private Vector2 speed;
	private GameObject mainObject;
	private StudyWord studyWord;

	public StudyWord StudyWord{
		get{return studyWord;}
	}

	private void FixedUpdate(){
		// speed is a unit vector, so the box moves 0.05 units per physics step.
		transform.Translate (speed*SPEED_RATIO);
	}

	protected override void init(){
		base.init();
		// The integer Random.Range gives whole degrees from 0 to 359.
		float degree=Random.Range(0, 360);
		speed = (Quaternion.Euler (0, 0, degree) * new Vector3 (1, 0, 0)).normalized;
		SpriteRenderer sprite=GetComponentInChildren<SpriteRenderer>();
		CircleCollider2D collider=GetComponent<CircleCollider2D>();
		// Start runs after setWord, so the length is the word's.
		switch(GetComponentInChildren<TextMesh>().text.Length){
			// One or two characters keep the base size, three scale the sprite and collider radius
			// by 1.45, and any other length, empty included, scales them by 1.9.
			case 1:
			case 2:
				break;
			case 3:
				sprite.transform.localScale*=1.45f;
				collider.radius*=1.45f;
				break;
			default:
				sprite.transform.localScale*=1.9f;
				collider.radius*=1.9f;
				break;
		}
	}

	public void setWord(GameObject go, StudyWord word){
		mainObject = go;
		studyWord = word;
		setText (word.getKorean());
	}

	public bool onHit(){
		if(mainObject.GetComponent<WordGameMapScript>().isAnswerWord(studyWord)){
			mainObject.SendMessage(ON_BROKEN, this, SendMessageOptions.DontRequireReceiver);
			onBroken();
			return true;
		}
		else{
			mainObject.SendMessage(ON_FALSE_HEADING, studyWord, SendMessageOptions.DontRequireReceiver);
			return false;
		}
	}

	private void OnCollisionEnter2D (Collision2D coll){
		if(coll.collider.CompareTag("WordGameWordBox")){
			// Averages the contact points and heads away from that point, so two boxes part after
			// touching.
			Vector2 sum=new Vector2(0,0);
			foreach(ContactPoint2D contact in coll.contacts){
				sum.x+=contact.point.x;
				sum.y+=contact.point.y;
			}
			sum/=coll.contacts.Length;
			speed=((Vector2)transform.position-sum).normalized;
		}
		else if(coll.collider.CompareTag("WordGameWallHorizontal") || 
		        coll.collider.CompareTag("WordGameInvisibleWall")){
			// Horizontal and invisible walls flip the vertical part of the motion, and vertical
			// walls flip the horizontal part.
			speed=new Vector2(speed.x,-speed.y);
		}
		else if(coll.collider.CompareTag("WordGameWallVertical")){
			speed=new Vector2(-speed.x,speed.y);
		}
	}

	private void onBroken(){
		hideText ();
		GetComponentInChildren<SpriteRenderer>().enabled = false;
		// Disabling the collider stops a second hit during the second before destruction.
		GetComponent<CircleCollider2D>().enabled = false;
		transform.GetChild (CHILD_STRING_SPREADER).GetComponent<StringSpreaderScript> ().spreadCharacters (studyWord.getJamoString(false));
		Invoke ("destroySelf", DESTROYING_TIME);
	}

	private void destroySelf(){
		Destroy (gameObject);
	}
}
