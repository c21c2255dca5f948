/*
 * At init, reads the current stage for a fixed stage type from WorldData and shows studyBasic.
 * setGameState handles that single state, and goToScene1 returns to it; other values only change
 * gameState.
 */
using UnityEngine;

public class HangulWordStudyController : MainScript {
	private const int STATE_STUDY_BASIC = 0;
	private const int STAGE_TYPE_WORD = 3;

	public GameObject studyBasic;
	private int gameState = STATE_STUDY_BASIC;
	private string jaumString;
	private Stage currentStage;
	public SceneChangeButton sceneChanger;

	protected override void init(){
		currentStage=WorldData.getInstance().getCurrentStageForType(STAGE_TYPE_WORD);

		setGameState (STATE_STUDY_BASIC);
	}

	public Stage getStage(){
		return currentStage;
	}

	public void goToScene1(){
		setGameState (STATE_STUDY_BASIC);
	}

	private void setGameState(int stateToSet){
		gameState = stateToSet;
		
		switch(gameState){
		case STATE_STUDY_BASIC:
			studyBasic.SetActive(true);
			break;
		}
	}
}
