/*
 * Shared base for the game scenes. It resets scores and the timer, adds points and combos as words
 * are finished, and ends a stage as a win or a loss. A ranked run multiplies normal plus combo
 * points by a difficulty value and sends the result to the leaderboard controller and the rank
 * popup. A normal stage adds a time bonus, works out stars and records the result in user data
 * before showing the finish popup. Rank state lives in static fields, so setRankGame or
 * setRankFalse must run before init reads it. Subclasses call onWordEnd per solved word,
 * onComboFail on a miss, and onClear or onLose to finish.
 */
using UnityEngine;

[RequireComponent(typeof(StudyAudioPlayer))]
[RequireComponent(typeof(JALVETRALeaderboardController))]
public abstract class GameMainScript : MainScript {
	/// <summary>
	/// Used only when WorldData reports the play was not entered correctly: true forces a ranked
	/// run over stages 1 to 2, false forces a normal one.
	/// </summary>
	public bool testIsRank = true;

	/// <summary>
	/// Static, so the value survives scene loads until it is set again.
	/// </summary>
	private static bool isRank = false;
	protected const int WORD_POINT_SINGLE = 100;
	public const string ANIMATION_SPARK = "AnimSpark";

	private const string POINT_TEXT = "Point:\t";
	public AudioClip audioWin, audioLose;
	public GameFinishPopUpScript finishPopUp;
	public RankFinishPopUp rankFinishPopUp;
	public PangPlayerScript player;
	public Animator animSpark;
	public TextMesh pointText;
	public ComboCounterScript combo;
	/// <summary>
	/// Reset in init. comboCounter counts consecutive words finished without a call to onComboFail.
	/// </summary>
	protected int comboCounter = 0, comboPoint = 0, normalPoint = 0, timePoint =0;
	public const int STAR_1_BOTTOM_LINE = 1000;
	public const int STAR_2_BOTTOM_LINE = 2000;
	public const int STAR_3_BOTTOM_LINE = 5000;
	protected bool isCleared = false;
	protected int wordsCleared;

	public const int DIFFICULTY_MULTIPLIER_12 = 1;
	public const int DIFFICULTY_MULTIPLIER_14 = 2;
	public const int DIFFICULTY_MULTIPLIER_16 = 3;
	/// <summary>
	/// rankDifficulty is the multiplier for ranked scores; rankBegins and rankFinishes hold the
	/// stage range given to setRankGame.
	/// </summary>
	private static int rankDifficulty;
	protected static int rankBegins;
	protected static int rankFinishes;
	protected static string currentLeaderboardId;

	private StudyAudioPlayer studyAudioPlayer;

	protected override void init() {
		studyAudioPlayer = GetComponent<StudyAudioPlayer>();
		WorldData wd = WorldData.getInstance();
		if(!wd.IsCorrectPlay)
		{
			if(testIsRank)
			{
				setRankGame(1,2);
			}
			else
			{
				setRankFalse();
			}
		}

		isCleared = false;
		wordsCleared = 0;
		comboCounter = 0;
		comboPoint = 0;
		normalPoint = 0;
		timePoint = 0;
		
		finishPopUp.setPopUpActive(false);
		rankFinishPopUp.setPopUpActive(false);

		// Runs after the rank decision above, because the timer's game time depends on isRank.
		timer.setGameTime(gameKind, isRank);

		if(isRank)
		{
			sceneButton.setSceneToGo(SceneChangeButton.SCENE_CHALLENGE);
		}
		else
		{
			sceneButton.setSceneToGo(SceneChangeButton.SCENE_GAME_MAP);
		}
	}

	public static void setRankFalse()
	{
		isRank = false;
	}

	/// <summary>
	/// Only the last stage picks the multiplier: 1 gives 1, 3 gives 2, 5 gives 3, and any other
	/// value falls back to 1.
	/// </summary>
	public static void setRankGame(int stageBegins, int stageFinishes)
	{
		Debug.Log("stageBegins: " + stageBegins + " stageFinishes: " + stageFinishes);
		isRank = true;
		rankBegins = stageBegins;
		rankFinishes = stageFinishes;
		switch(rankFinishes)
		{
		case 1:
			rankDifficulty = DIFFICULTY_MULTIPLIER_12;
			break;
		case 3:
			rankDifficulty = DIFFICULTY_MULTIPLIER_14;
			break;
		case 5:
			rankDifficulty = DIFFICULTY_MULTIPLIER_16;
			break;
		default:
			rankDifficulty = DIFFICULTY_MULTIPLIER_12;
			break;
		}
		Debug.Log("Rankdifficulty: " + rankDifficulty);
	}

	public static bool IsRank
	{
		get
		{
			return isRank;
		}
	}
	
	public static void setCurrentLeaderboard(string leaderboardIdInput)
	{
		currentLeaderboardId = leaderboardIdInput;
	}

	public void flash() {
		animSpark.SetTrigger(ANIMATION_SPARK);
	}

	protected void playLoseSound()
	{
		if(audioLose != null)
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			if(audioSource != null)
			{
				audioSource.PlayOneShot(audioLose);
			}
		}
	}
	
	protected void playWinSound()
	{
		if(audioWin != null)
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			if(audioSource != null)
			{
				audioSource.PlayOneShot(audioWin);
			}
		}
	}

	protected void addAudio(Study studyInput)
	{
		studyAudioPlayer.addAudio(WorldData.getInstance().getStudyIndex(studyInput));
	}

	protected void playAudio(int audioNumber)
	{
		studyAudioPlayer.playAudio(audioNumber);
	}

	/// <summary>
	/// Each bar must be beaten, not met: 1000 gives 0 stars, 1001 gives 1, and 5001 gives 3.
	/// </summary>
	protected int getStar(int scoreInput)
	{
		//star1 = 1000
		//star2 = 2000
		//star3 = 5000
		if(scoreInput > STAR_3_BOTTOM_LINE)
		{
			return 3;
		}
		if(scoreInput > STAR_2_BOTTOM_LINE)
		{
			return 2;
		}
		if(scoreInput > STAR_1_BOTTOM_LINE)
		{
			return 1;
		}
		return 0;
	}

	protected void onClear()
	{
		// Ranked example: 500 normal and 1000 combo points at multiplier 2 give a reported score
		// of 3000; the time bonus is left out.
		if(isRank)
		{
			isFinished = true;
			UserDataScript.getUserData().onRankFinish();

			//score
			int score = (normalPoint + comboPoint) * rankDifficulty;
			//submit score
			JALVETRALeaderboardController leaderboardController = GetComponent<JALVETRALeaderboardController>();
			leaderboardController.reportScore(score, UserDataScript.getUserData().getBadgeLevel(), UserDataScript.getUserData().getCountryNumber(), currentLeaderboardId);
			
			rankFinishPopUp.setPopUpActive(true);
			rankFinishPopUp.setScoreTexts(normalPoint, comboPoint, rankDifficulty, score);
		}
		else
		{
			isFinished = true;
			isCleared = true;
			// The cast drops the fraction, so 12.7 seconds left becomes 12 and is worth 1200
			// points.
			int timeBonus = (int)getLastTime();
			timePoint = timeBonus * WORD_POINT_SINGLE;
			// The time bonus is already in the total here, so it counts toward the stars.
			int star = getStar(getCurrentGamePoint());
			clearGameStage(getCurrentGamePoint(), star, wordsCleared);
			finishPopUp.setWin(getCurrentGamePoint(), normalPoint, comboPoint, timePoint, star);
			stopTimer();
			playWinSound();
		}
	}

	private int getCurrentGamePoint() {
		return normalPoint + comboPoint + timePoint;
	}

	/// <summary>
	/// Sets isFinished and plays the lose sound for both kinds of run; the ranked path still
	/// reports its score.
	/// </summary>
	protected void onLose()
	{
		isFinished = true;
		playLoseSound();

		if(isRank)
		{
			UserDataScript.getUserData().onRankFinish();
			
			//score
			int score = (normalPoint + comboPoint) *  rankDifficulty;
			//submit score
			JALVETRALeaderboardController leaderboardController = GetComponent<JALVETRALeaderboardController>();
			leaderboardController.reportScore(score, UserDataScript.getUserData().getBadgeLevel(), UserDataScript.getUserData().getCountryNumber(), currentLeaderboardId );

			rankFinishPopUp.setPopUpActive(true);
			rankFinishPopUp.setScoreTexts(normalPoint, comboPoint,rankDifficulty ,score);
		}
		else
		{
			isCleared = false;
			failGameStage();
			finishPopUp.setLose();
		}
	}

	private void onTimePassed() {
		onLose();
	}

	/// <summary>
	/// In ranked runs the timer is told about every solved word.
	/// </summary>
	private void onCorrectWord() {
		if(isRank)
		{
			timer.onRankWordCleared(gameKind);
		}
	}

	protected void onWordEnd() {
		onWordEnd(combo.transform.position);
	}

	/// <summary>
	/// Combo points are added before the counter goes up, so a streak's first word earns 0, the
	/// second 100 and the third 200; the combo display appears from the second word onward.
	/// </summary>
	protected void onWordEnd(Vector3 comboPositionInput) {
		onCorrectWord();
		addNormalPoint();
		addComboPoint();
		onCombo(comboPositionInput);
		pointText.text = getCurrentGamePoint().ToString();
	}

	private void addComboPoint() {
		comboPoint += WORD_POINT_SINGLE * comboCounter;
	}

	private void onCombo(Vector2 positionInput) {
		if(comboCounter > 0)
			combo.setComboNumber(comboCounter, positionInput);
		comboCounter += 1;
	}

	protected void onComboFail () {
		comboCounter = 0;
	}

	private void addNormalPoint() {
		normalPoint += WORD_POINT_SINGLE;
	}

	/// <summary>
	/// After a win this always goes to the map. After a loss it retries the same game kind if the
	/// user can still play; kinds other than 0, 1, 2 and 5 load nothing, yet onStartStage is still
	/// called.
	/// </summary>
	private void onPopUpPressed() {
		if(isCleared)
		{
			sceneButton.goToGameMap();
		}
		else if(UserDataScript.getUserData().canPlayGame())
		{
			switch(gameKind)
			{
				case 0:
					sceneButton.retryDragGame();
					break;
				case 1:
					sceneButton.retryHangman();
					break;
				case 2:
					sceneButton.retryWordGame();
					break;
				case 5:
					sceneButton.retryMatchGame();
					break;
			}
			UserDataScript.getUserData().onStartStage();
		}
		else
		{
			sceneButton.goToGameMap();
		}
	}

	private void onRankPopUpPressed () {
		sceneButton.goToChallenge();
	}

	private void onFinishPopUpClosePressed() {

		sceneButton.goToGameMap();
	}

	/// <summary>
	/// Ranked runs store nothing here; a failed stage is saved with zero stars and the current
	/// total.
	/// </summary>
	protected override void failGameStage() {
		if(isRank)
			return;
		WorldData wd = WorldData.getInstance();
		Stage currentStage = wd.getCurrentStageForType(Stage.DEFAULT);
		UserDataScript.getUserData().onFinishGameStage(wd.getCurrentStageName(), wd.getCurrentGameMap().GameMapId, wd.CurrentStageNumberInGameMap, false, (int) timer.getTimePassed(), SceneChangeButton.hasRetried, wordsCleared, getCurrentGamePoint(), currentStage.StageId, 0);
	}

	protected void clearGameStage(int scoreInput, int starInput, int wordCleared) {
		if(isRank)
			return;
		WorldData wd = WorldData.getInstance();
		Stage currentStage = wd.getCurrentStageForType(Stage.DEFAULT);
		UserDataScript.getUserData().onFinishGameStage(wd.getCurrentStageName(), wd.getCurrentGameMap().GameMapId, wd.CurrentStageNumberInGameMap, true, (int) timer.getTimePassed(), SceneChangeButton.hasRetried, wordCleared, scoreInput, currentStage.StageId, starInput);
	}
}
