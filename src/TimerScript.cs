/*
 * Counts down game time: setGameTime picks the limit from the game kind and ranked mode. Each
 * frame while the game runs and the timer is not paused, Update adds frame time to an elapsed
 * counter and shows the remaining whole seconds. When time runs out it sends onTimePassed to the
 * main script and stops; in hangman it also reports each whole second crossed. Ranked word clears
 * extend the limit.
 */
using UnityEngine;

public class TimerScript : TextScript {

    public MainScript main;

	public const float TIME_HANGMAN_GAME = 50;
	private const float TIME_WORD_GAME = 60;
	private const float TIME_DRAG_GAME = 60;
	private const float TIME_MATCH_GAME = 60;
	private const float TIME_EASY_180 = 180;
	private const float TIME_STUDY = 300f;

	private const float TIME_RANK = 60f;

	private const int TIME_ADDED_ON_CORRECT_DRAG = 3;
	private const int TIME_ADDED_ON_CORRECT_HANGMAN = 2;
	private const int TIME_ADDED_ON_CORRECT_JUMP = 1;
	private const int TIME_ADDED_ON_CORRECT_MATCH = 1;

	private const string TIME_TEXT = "Time:\t";

	private const string ON_TIME_PASSED = "onTimePassed";

    private float timePassed;
    private bool isTimeRunning;
    public float gameTime;

    private float lastTime;

    /// <summary>
    /// Runs from the inherited Start, so the timer begins running with zero elapsed.
    /// </summary>
    protected override void init() {
        this.isTimeRunning = true;
        this.timePassed = 0;
    }

	public void setGameTime(int gameKind, bool isRankInput){

		switch (gameKind) {
		case MainScript.GAME_KIND_DRAG:
			if (isRankInput == true) {
				this.gameTime = TIME_RANK;
			} else {
				this.gameTime = TIME_EASY_180;
			}
			break;
		case MainScript.GAME_KIND_HANGMAN:
			if (isRankInput == true) {
				this.gameTime = TIME_RANK;
			} else {
				this.gameTime = TIME_EASY_180;
			}
			break;
		case MainScript.GAME_KIND_JUMP:
			if (isRankInput == true) {
				this.gameTime = TIME_RANK;
			} else {
				this.gameTime = TIME_WORD_GAME;
			}
			break;
		case MainScript.GAME_KIND_MATCH:
			if (isRankInput == true) {
				this.gameTime = TIME_RANK;
			} else {
				this.gameTime = TIME_MATCH_GAME;
			}
			break;
        default:
			this.gameTime = TIME_STUDY;
			break;    
		}

		// Seeds lastTime with the full limit, so the first frame's second-crossing check has a
		// starting point.
		this.lastTime = this.gameTime;

		
	}
  

	public void setRunning(bool isRunning){
		this.isTimeRunning = isRunning;
	}
		
	/// <summary>
	/// Adds to elapsed time, which lowers the remaining time.
	/// </summary>
	public void minus(float timePassedInput){
		this.timePassed += timePassedInput;
	}

	public float getLastTime(){
		return this.lastTime;
	}

	public float getTimePassed(){
		return this.timePassed;
	}

	/// <summary>
	/// Other game kinds get no bonus; for example, a 60-second ranked drag round becomes 63 after
	/// one clear.
	/// </summary>
	public void onRankWordCleared(int gameKind){
		switch (gameKind) {
		case MainScript.GAME_KIND_DRAG:
			this.gameTime += TIME_ADDED_ON_CORRECT_DRAG;
			break;
		case MainScript.GAME_KIND_HANGMAN:
			this.gameTime += TIME_ADDED_ON_CORRECT_HANGMAN;
			break;
		case MainScript.GAME_KIND_JUMP:
			this.gameTime += TIME_ADDED_ON_CORRECT_JUMP;
			break;
		case MainScript.GAME_KIND_MATCH:
			this.gameTime += TIME_ADDED_ON_CORRECT_MATCH;
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		
		if (!main.isGameFinished () && this.isTimeRunning == true) {
			//count up from 0 
			this.timePassed += Time.deltaTime;
            //count down  from the gametime
			float currentTime = this.gameTime - timePassed;


			// Sends onTimePassed only once, because the timer then stops running; the display is
			// clamped to 0.
			if (0 > currentTime) {
				main.SendMessage (ON_TIME_PASSED, SendMessageOptions.DontRequireReceiver);
				this.isTimeRunning = false;
				currentTime = 0;
			}

			if (this.GetComponent<TextMesh> () != null) {
				this.GetComponent<TextMesh>().text = Mathf.Round(currentTime).ToString();
			}


			// Counts whole seconds crossed this frame by truncating both times: going from 10.2 to
			// 9.9 gives 10 - 9 = 1. A time bonus can make the result negative, and then nothing is
			// reported.
			int passedTime = (int)lastTime - (int)currentTime;
			if (0 < passedTime) {
				int gameKind = main.getGameKind ();
				switch (gameKind) {
				case MainScript.GAME_KIND_HANGMAN:
					main.GetComponent<HangmanTesterScript> ().onSecondPassed (passedTime);
					break;
                        default:
					break;
				}
			}


			this.lastTime = currentTime;

		}


	}
}
