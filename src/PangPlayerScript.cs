/*
 * Drives the player character in several modes chosen by gameMode. Buttons and other objects set
 * flags or targets through methods such as onLeftClicked and onMoveTo. Each FixedUpdate then runs
 * checkInput, consumes those flags in checkMovement, walks the map in checkCollision and speaks in
 * checkSpeech. Stun and speech use counters, so overlapping timed Invoke calls end only after the
 * last one. In hangman mode a balloon child decides whether a wrong guess drops the character. In
 * map mode the character walks toward positions from the GameMapScript on mainObject and reports
 * arrival back to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PangPlayerScript : TextNonDirectionPressButton {
	private const int MOVEMENT_NONE=0;
	private const int MOVEMENT_LEFT=1;
	private const int MOVEMENT_RIGHT=2;
	private const int MOVEMENT_PET=3;

	public const int MODE_NORMAL=0;
	public const int MODE_WRITING=1;
	public const int MODE_GAME_MAP=2;
	public const int MODE_HANGMAN=3;

	/// <summary>
	/// These name the private receivers onMoveTo and onWalkTo, so other objects can reach them with
	/// SendMessage.
	/// </summary>
	public const string ON_MOVE_TO="onMoveTo";
	public const string ON_WALK_TO="onWalkTo";

	/// <summary>
	/// checkPositionYLimit keeps the player's world y between these limits by shifting mainObject
	/// along with the player.
	/// </summary>
	public const float PLAYER_POSITION_TOP_LIMIT=2f;
	public const float PLAYER_POSITION_BOTTOM_LIMIT=-2f;
	public const float PLAYER_POSITION_ADJUSTER=0.1f;

	private const float STUN_TIME=1.5f;
	private const float PLAYER_SIZE_HANGMAN=1f;
	private const float FEET_HEIGHT_OF_WORLD_MAP=1f;

	private const string ANIM_RUN="Run";
	private const string ANIM_STUN="Stun";
	private const string ANIM_IDLE="Idle";
	private const string ANIM_BALOON="Baloon";
	private const string ANIM_FALL="Fall";
	private const string ANIM_SLIDE="Slide2";
	private const string ANIM_YELLOW="Yellow";
	private const string ANIM_BLACK="Black";
	private const string ANIM_HANGMAN_WRONG="HangmanWrong";

	private const string ON_SPEAK_CURRENT="onSpeakCurrent";

	private const float POSITION_GAP_MAGNITUDE=0.1f;

	private const int STAGE_NUMBER_NONE=-1;

	/// <summary>
	/// Indices into transform children; GetChild(CHILD_IMAGE) and GetChild(CHILD_SPEECH) depend on
	/// this order in the object hierarchy.
	/// </summary>
	private const int CHILD_IMAGE=0;
	private const int CHILD_SPEECH=1;
	private const int CHILD_FEET=2;
	private const int CHILD_BALOON = 3;

	/// <summary>
	/// initHangman sends the character to (0, 0.6).
	/// </summary>
	private const float HANGMAN_START_X=0;
	private const float HANGMAN_START_Y=0.6f;
	private const float HANGMAN_END_Y=-1.4f;

	/// <summary>
	/// Vertical force applied after the character hits a block; with the default -200 it pushes the
	/// character downward.
	/// </summary>
	public float blockOppositionForce=-200f;

	public GameObject dustObject;
	public GameObject mainObject;
	public AudioClip audioJump;
	public AudioClip audioBreak;
	public AudioClip audioStun;
	public AudioClip audioWrong;

	public int gameMode=MODE_NORMAL;

	private int movementState = MOVEMENT_NONE;
	private bool isLeftClicked=false;
	private bool isRightClicked=false;
	private bool isUnclicked=false;
	private bool isJumping=false;
	private bool isDoubleJumping=false;
	private bool isHairBlack = true;
	private Vector2 positionToMove;
	private bool isPlayerClicked=false;
	private int speechCount=0;
	private int stunCounter = 0;
	private List<Vector2> dotsToGo;
	private int playerFollowingDotCounter=0;
	private string currentAnimation=null;
	private float timeTickToMoveDown;
	private int stageNumberToGo;

	/// <summary>
	/// Starts true, so checkCollision does not walk until onMoveTo clears it in hangman, writing or
	/// map mode.
	/// </summary>
	private bool isReachedMessageSent = true;
	/// <summary>
	/// Chooses whether onReachedToDot steps forward or backward through dotsToGo.
	/// </summary>
	private bool isUpward = true;

	private void Start(){
		init ();
	}

	protected override void init(){
		base.init();
		currentAnimation=null;
		isJumping=false;
		isDoubleJumping=false;
		isUpward = true;
		stunCounter=0;
		speechCount=0;
		dotsToGo = new List<Vector2>();

		GetComponentInChildren<FloorJumpCheckerScript>().setMode(gameMode);

		// In writing and map modes the image is lifted by feetHeight in world units, and collider
		// offsets rise by feetHeight/localScale.x in local units so they stay aligned. For
		// example, localScale.x of 2 lifts the image 2 units and raises each offset by 1.
		float feetHeight=FEET_HEIGHT_OF_WORLD_MAP*transform.localScale.x;
		switch(gameMode){
		case MODE_WRITING:
			setFootCollision(false);
			transform.GetChild (CHILD_IMAGE).Translate(0f, feetHeight, 0f);
			// GetComponentsInChildren also returns the root's own colliders, so they are shifted
			// here as well before the next loop disables them.
			foreach(Collider2D collider in GetComponentsInChildren<Collider2D>()){
				Vector2 offset=collider.offset;
				offset.y+=feetHeight/transform.localScale.x;
				collider.offset=offset;
			}
			foreach(Collider2D collider in GetComponents<Collider2D>()){
				collider.enabled=false;
			}
			break;
		case MODE_GAME_MAP:
			transform.GetChild (CHILD_IMAGE).Translate(0f, feetHeight, 0f);
			foreach(Collider2D collider in GetComponentsInChildren<Collider2D>()){
				Vector2 offset=collider.offset;
				offset.y+=feetHeight/transform.localScale.x;
				collider.offset=offset;
			}
			break;
		case MODE_HANGMAN:
			// PLAYER_SIZE_HANGMAN is 1, so the scale stays as it is.
			transform.localScale*=PLAYER_SIZE_HANGMAN;
			break;
		}
	}

	/// <summary>
	/// Flags set by messages since the last step are consumed in checkMovement. Map-mode walking in
	/// checkCollision runs after move.
	/// </summary>
	private void FixedUpdate(){
		checkInput();
		checkMovement();
		checkCollision();
		checkSpeech();
	}
	
	/*
	 * Checkers
	 */

	private void checkPositionYLimit(){
		// Moves the player and mainObject together by the overshoot, so the player sits on the
		// limit and the world shifts with it. At y = 2.5 the gap is 0.5 and both move down 0.5. At
		// y = -2.3 the gap is -0.3 and both move up 0.3.
		if(transform.position.y>PLAYER_POSITION_TOP_LIMIT){
			float gap=transform.position.y-PLAYER_POSITION_TOP_LIMIT;
			transform.Translate(0f, -gap, 0f);
			mainObject.transform.Translate(0f, -gap, 0f);
		}
		else if(transform.position.y<PLAYER_POSITION_BOTTOM_LIMIT){
			float gap=transform.position.y-PLAYER_POSITION_BOTTOM_LIMIT;
			transform.Translate(0f, -gap, 0f);
			mainObject.transform.Translate(0f, -gap, 0f);
		}
	}

	/// <summary>
	/// The flags are handled left, right, then release, so when several are set in one step the
	/// last one wins. For example, left plus release ends at MOVEMENT_NONE with the idle animation.
	/// </summary>
	private void checkMovement(){
		if(isLeftClicked){
			isLeftClicked=false;
			movementState=MOVEMENT_LEFT;

			setDirection(true);
			setAnimation(ANIM_RUN);
		}

		if(isRightClicked){
			isRightClicked=false;
			movementState=MOVEMENT_RIGHT;

			setDirection(false);
			setAnimation(ANIM_RUN);
		}

		if(isUnclicked){
			isUnclicked=false;
			movementState=MOVEMENT_NONE;

			setAnimation(ANIM_IDLE);
		}

		move();
	}

	private void checkSpeech(){
		if(isPlayerClicked){
			isPlayerClicked=false;
			speakText();
		}
	}

	private void move(){
		switch(movementState){
			case MOVEMENT_LEFT:
				// The step is 0.1 units per physics step, with no scaling by time.
				transform.Translate(-POSITION_GAP_MAGNITUDE, 0f, 0f);
				break;
			case MOVEMENT_RIGHT:
				transform.Translate(POSITION_GAP_MAGNITUDE, 0f, 0f);
				break;
			case MOVEMENT_NONE:
				break;
			// Target seeking here covers only writing and hangman modes; map-mode walking is done
			// in checkCollision.
			case MOVEMENT_PET:
				switch(gameMode){
					case MODE_WRITING:
						Vector2 directionW=(positionToMove-(Vector2)transform.position).normalized;
						transform.Translate(directionW*POSITION_GAP_MAGNITUDE);
						break;
					case MODE_HANGMAN:
						Vector2 directionH=(positionToMove-(Vector2)transform.position).normalized;
						transform.Translate(directionH*POSITION_GAP_MAGNITUDE);
						
						// Hangman movement stops once the character is within 0.1 of the target,
						// then tells mainObject through onFloatingStop.
						if((positionToMove-(Vector2)transform.position).magnitude
						   <POSITION_GAP_MAGNITUDE){
							movementState = MOVEMENT_NONE;
							
							mainObject.SendMessage("onFloatingStop");
						}
						break;
				}
				break;
		}
	}

	/*
	 * On... functions
	 */

	private bool canMove(){
		// Movement and jumping are blocked while any stun is still counting down.
		if(stunCounter>0){
			return false;
		}
		return true;
	}

	private void unTouch(){
		Debug.Log("UnTouch");
		isUnclicked = true;
	}

	/// <summary>
	/// The screen point is converted to world space, and the world's left half (x &lt; 0) counts as
	/// a left press. A touch mapping to world x = -3 sets the left flag, and x = 0 sets the right
	/// flag.
	/// </summary>
	private void checkTouch(Vector2 position) {
		if(canMove()){
			Vector3 worldPoint=Camera.main.ScreenToWorldPoint(position);
			Vector2 worldPosition=new Vector2(worldPoint.x, worldPoint.y);
			if(worldPosition.x<0f){
				isLeftClicked = true;
			}
			else{
				isRightClicked = true;
			}
		}
	}

	private void onLeftClicked(){
		if(canMove()){
			isLeftClicked=true;
		}
	}

	private void onRightClicked(){
		if(canMove()){
			isRightClicked=true;
		}
	}

	/// <summary>
	/// Releasing either direction sets the release flag, and the next checkMovement stops the
	/// character.
	/// </summary>
	private void onLeftUnpressed(){
		unTouch();
	}
	
	private void onRightUnpressed(){
		unTouch();
	}

	private void onJumpClicked(){
		if(canMove()){
			jump();
		}
	}

	/*
	 * About Jump
	 */

	private void jump(){
		// The first jump pushes up by 1000. A second jump is allowed once while airborne. It
		// zeroes vertical speed first, so the 800 push is not eaten by a fall already under way.
		if(!isJumping){
			isJumping=true;
			
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 1000f));

			playJumpSound();
		}
		else if(!isDoubleJumping){
			isDoubleJumping=true;
			
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 800f));

			playJumpSound();
		}
	}

	/*
	 * OnEnventers
	 */
	
	private void OnTriggerEnter2D (Collider2D other){
		// Hits on a block count only while the game on mainObject is running, but dust and the
		// bounce always happen. A word box's onHit returns whether its word was the answer; a
		// wrong answer stuns the character and plays the stun and wrong sounds.
		if(other.tag.Equals("SentenceGameFloatingBlock")){
			GameMainScript gameMain=mainObject.GetComponent<GameMainScript>();
			if(gameMain!=null && !gameMain.isGameFinished()){
				other.GetComponent<FloatingBlockScript>().onHit();
			}
			
			createDustAtBlockBottom(other.transform.position);
			bounceDown();
		}
		else if(other.tag.Equals("WordGameWordBox")){
			GameMainScript gameMain=mainObject.GetComponent<GameMainScript>();
			if(gameMain!=null && !gameMain.isGameFinished()){
				bool isCorrect=other.GetComponent<WordBoxScript>().onHit();
				if(!isCorrect){
					stun();
					playStunSound();
					playWrongSound();
				}
				else{
					playBreakSound();
				}
			}
			createDustAtBlockBottom(other.transform.position);
			bounceDown();
		}
	}

	/*
	 * About Effects
	 */

	private void createDustAtHead(){
		Vector2 position=transform.position;
		position.y+=1;
		createDust(position);
	}

	/// <summary>
	/// Dust appears one unit below the block's position.
	/// </summary>
	private void createDustAtBlockBottom(Vector2 position){
		Vector2 dustPosition=position;
		dustPosition.y-=1;
		createDust(dustPosition);
	}

	private void createDust(Vector2 positionToCreate){
		GameObject dust=Instantiate(dustObject);
		dust.transform.position=positionToCreate;
	}

	/*
	 * About bouncing
	 */
	
	private void refreshJump(){
		// Clears both flags, so the next jump() is a first jump again.
		isJumping=false;
		isDoubleJumping=false;
	}

	/// <summary>
	/// Upward speed is zeroed before the push so the character leaves the block at once instead of
	/// rising through it.
	/// </summary>
	private void bounceDown(){
		Vector2 velocity=transform.GetComponent<Rigidbody2D>().velocity;
		velocity.y=0f;
		transform.GetComponent<Rigidbody2D>().velocity=velocity;
		transform.GetComponent<Rigidbody2D> ().AddForce(new Vector2(0f, blockOppositionForce));
	}

	/*
	 * About Speech
	 */
	public void setSpeech(string textToSpeak){
		getSpeechBox ().setActive (true);
		getSpeechBox ().setText (textToSpeak);
	}

	public void speakText(){
		// Asks mainObject to play the current sound, with no error if it has no receiver, and
		// hides the box after 2.5 s. speechCount keeps the box up 2.5 s after the last call. Calls
		// at t = 0 and t = 1 give a count of 2, which drops to 1 at 2.5 and to 0 at 3.5, when the
		// box hides.
		getSpeechBox ().setActive (true);

		if(mainObject!=null){
			mainObject.SendMessage(ON_SPEAK_CURRENT, SendMessageOptions.DontRequireReceiver);
		}

		Invoke ("hideSpeech", 2.5f);

		speechCount++;
	}

	private void hideSpeech(){
		speechCount--;
		if(speechCount<=0){
			getSpeechBox ().setActive (false);
		}
	}

	private TextBox getSpeechBox(){
		return transform.GetChild(CHILD_SPEECH).GetComponent<TextBox>();
	}

	/*
	 * About movement
	 */

	private void onWalkTo(Vector2 positionToMoveInput){
		setAnimation(ANIM_RUN);
		onMoveTo(positionToMoveInput);
	}

	private void onMoveTo(Vector2 positionToMoveInput){
		// setDirection(false) mirrors the image to face right when the target is to the right;
		// otherwise the image keeps a positive x scale.
		if(transform.position.x<positionToMoveInput.x){
			setDirection(false);
		}
		else{
			setDirection(true);
		}

		positionToMove=positionToMoveInput;
		movementState=MOVEMENT_PET;

		// In normal mode the flag is left as it was.
		switch(gameMode){
			case MODE_HANGMAN:
				isReachedMessageSent=false;
				break;
			case MODE_WRITING:
				isReachedMessageSent=false;
				break;
			case MODE_GAME_MAP:
				isReachedMessageSent=false;
				break;
		}
	}

	public void setPosition(Vector2 position){
		transform.position=position;
		// Velocity is zeroed so the jump to a new position carries no earlier motion.
		GetComponent<Rigidbody2D>().velocity=new Vector2(0f, 0f);
	}

	/*
	 * About stun
	 */
		
	public void stun(){
		// Each stun adds one and schedules one unStun. Stuns at t = 0 and t = 0.5 leave the
		// counter at 1 when t = 1.5, and the character goes idle at t = 2.0.
		stunCounter++; 
		setAnimation (ANIM_STUN);
		Debug.Log ("STUN");
		Invoke ("unStun", STUN_TIME);
	}
	
	private void unStun(){
		stunCounter--;
		if(stunCounter<=0){
			setAnimation (ANIM_IDLE);
		}
	}

	private void setDirection(bool isTurnLeft){
		if(isTurnLeft){
			transform.GetChild(CHILD_IMAGE).localScale=new Vector3(Mathf.Abs(transform.GetChild(CHILD_IMAGE).localScale.x), 
			                                                   transform.GetChild(CHILD_IMAGE).localScale.y,
			                                                   transform.GetChild(CHILD_IMAGE).localScale.z);
		}
		else{
			transform.GetChild(CHILD_IMAGE).localScale=new Vector3(-Mathf.Abs(transform.GetChild(CHILD_IMAGE).localScale.x), 
			                                                   transform.GetChild(CHILD_IMAGE).localScale.y,
			                                                   transform.GetChild(CHILD_IMAGE).localScale.z);
		}
	}
	
	public void setFail(){
		setAnimation (ANIM_FALL);
	}

	public void setYellow(){
		// The guard stops the same hair change from triggering twice.
		if(isHairBlack){
			isHairBlack=false;
			setAnimation(ANIM_YELLOW);
		}
	}

	public void setBlack(){
		if(!isHairBlack){
			isHairBlack=true;
			setAnimation(ANIM_BLACK);
		}
	}

	/*
	 * About PangPlayer following dots
	 */
	
	public void stopFollowingPath(){
		movementState=MOVEMENT_NONE;
		setFootCollision(false);
		
		// The list is emptied first, so onReachedToDot finds no dot and sets idle. The counter is
		// reset after that call because onReachedToDot moves it.
		dotsToGo=new List<Vector2>();
		onReachedToDot();
		playerFollowingDotCounter=0;
	}
	
	public void onWritingBegin(){
		setAnimation(ANIM_RUN);
		setFootCollision(true);
	}

	public void onWritingFinish(){
		setAnimation (ANIM_IDLE);
		setFootCollision (false);
	}

	private void onReachedToDot(){
		Debug.Log("DotsToGo: "+dotsToGo.Count);

		// Steps the counter once in the isUpward direction and walks to that dot while the index
		// is in range; otherwise the character goes idle. With 3 dots and the counter at 2 going
		// upward, it becomes 3 and the character stops.
		isReachedMessageSent=true;

		if(isUpward){
			playerFollowingDotCounter++;
		}
		else{
			playerFollowingDotCounter--;
		}
		
		if(dotsToGo.Count>0 && playerFollowingDotCounter>=0 && playerFollowingDotCounter<dotsToGo.Count){
			onWalkTo(dotsToGo[playerFollowingDotCounter]);
		}
		else{
			setAnimation(ANIM_IDLE);
		}
	}

	protected override void onButtonPressed(){
		// Only sets a flag; checkSpeech speaks on the next physics step.
		isPlayerClicked = true;
	}

	private void onDotCollision(WritingDotScript dot){
		// Only dots reporting IsWorking are checked, and the dot's grandparent must carry a
		// WritingJamoScript.
		if(dot.IsWorking()){
			WritingJamoScript writingJamo=dot.transform.parent.parent.GetComponent<WritingJamoScript>();
			writingJamo.checkDot(dot);
		}
	}

	private void setFootCollision(bool isOn){
		GetComponentInChildren<FloorJumpCheckerScript> ().setCollision (isOn);
	}

	private void setAnimation(string stringInput){
		Animator animator=transform.GetChild(CHILD_IMAGE).GetComponent<Animator>();

		// The same trigger is not fired twice in a row, except HangmanWrong, which fires again so
		// each wrong guess replays. The previous trigger is reset so a pending one does not fire
		// later.
		if(currentAnimation!=stringInput){
			if(currentAnimation!=null){
				animator.ResetTrigger(currentAnimation);
			}
			
			animator.SetTrigger(stringInput);
			currentAnimation=stringInput;
		}
		else if(currentAnimation==ANIM_HANGMAN_WRONG){
			if(currentAnimation!=null){
				animator.ResetTrigger(currentAnimation);
			}
			
			animator.SetTrigger(stringInput);
			currentAnimation=stringInput;
		}
	}

	/*
	 * About Hangman
	 */

	public void initHangman(){
		setAnimation(ANIM_BALOON);
		onMoveTo (new Vector2 (HANGMAN_START_X, HANGMAN_START_Y));
		// The character sinks 0.04 units per second passed, so 10 seconds lower it by 0.4.
		timeTickToMoveDown=0.04f;
	}

	public void onHangmanSecondsPasses(int secPassed){
		transform.Translate (new Vector2 (0, -timeTickToMoveDown*secPassed));
	}

	public void onHangmanNewSubject(string wordInput){
		setSpeech (wordInput);
		speakText ();
	}

	public bool onHangmanWrong(int wrongCounter){
		// The balloon decides whether the character falls. On a fall, the slide plays and the body
		// stops being kinematic so physics takes over. Otherwise the character drops as if 5
		// seconds had passed, which is 0.2 units.
		bool isDown=GetComponentInChildren<BaloonScript> ().setBaloon (wrongCounter);
		if (isDown) {
			setAnimation(ANIM_SLIDE);
			GetComponent<Rigidbody2D>().isKinematic=false;
		} 
		else {
			setAnimation(ANIM_HANGMAN_WRONG);
			dropHangmanCharacter();
		}

		return isDown;
	}

	private void dropHangmanCharacter(){
		onHangmanSecondsPasses (5);
	}

	/*
	 * About GameMap
	 */

	public void goGameMapStage(int stageNumberInput){
		// Storing the stage number makes checkCollision read the stage's position again each step;
		// goToThePositionInGameMap uses STAGE_NUMBER_NONE instead, which keeps a fixed target.
		stageNumberToGo = stageNumberInput;
		onWalkTo (getPathPoint(stageNumberToGo));
	}

	private Vector3 getPathPoint(int stageNumberInput){
		return mainObject.GetComponent<GameMapScript> ().getStagePosition (stageNumberInput);
	}

	public void goToThePositionInGameMap(Vector3 stagePositionToGo){
		stageNumberToGo = STAGE_NUMBER_NONE;
		onWalkTo (stagePositionToGo);
	}

	public void initGameMap(Vector2 positionInput){
		setPosition (positionInput);
	}

	private void checkCollision(){
		switch(gameMode){
		case MODE_GAME_MAP:
			if(!isReachedMessageSent){
				// The target stage's position is read again every step so it follows the stage if
				// that moves; a walk to a given position keeps that position.
				if(stageNumberToGo!=STAGE_NUMBER_NONE){
					positionToMove = getPathPoint(stageNumberToGo);
				}
				
				// Steps 0.1 toward the target and arrives once within 0.1. A target 0.25 away is
				// 0.15 away after one step and 0.05 after two, which counts as arrival.
				Vector2 direction=(positionToMove-(Vector2)transform.position).normalized;
				transform.Translate(direction*POSITION_GAP_MAGNITUDE);

				if((positionToMove-(Vector2)transform.position).magnitude
				   <POSITION_GAP_MAGNITUDE){
					onReachedToMapPathPoint();
				}
			}
			break;
		}
	}

	private void onReachedToMapPathPoint(){
		movementState = MOVEMENT_NONE;
		// Setting the flag stops checkCollision from walking further before GameMapScript is told
		// about the arrival.
		isReachedMessageSent = true;
		setAnimation (ANIM_IDLE);
		
		mainObject.GetComponent<GameMapScript>().onReachedToCurrentStageToGo();
	}

	/*
	 * Sounds
	 */

	private void playJumpSound(){
		// Each sound helper plays only when audioSource is set.
		if(audioSource!=null){
			audioSource.PlayOneShot(audioJump);
		}
	}

	private void playBreakSound(){
		if(audioSource!=null){
			audioSource.PlayOneShot(audioBreak);
		}
	}
	
	private void playStunSound(){
		if(audioSource!=null){
			audioSource.PlayOneShot(audioStun);
		}
	}

	private void playWrongSound(){
		if(audioSource!=null){
			audioSource.PlayOneShot(audioWrong);
		}
	}
}
