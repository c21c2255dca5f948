/*
 * Runs the main menu scene. It switches between the main, daily lesson and study panels by turning
 * exactly one of them on, and fills the chapter panel with the daily stage picked by the refresh
 * counter. Button handlers reach this class by name and either change panel or go to the challenge
 * scene; several are still empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainSceneControllerScript : MainScript {

	/// <summary>
	/// The order must match the scenes array: index 0 is Main, 1 is DailyLesson and 2 is Study.
	/// </summary>
	private enum SceneNumber
	{
		Main,
		DailyLesson,
		Study
	}
	public GameObject[] scenes;
	public ChapterPanelScript cps;//chapterPanelScript
	private GameObject sceneDailyLesson;
	private GameObject sceneStudy;

	protected override void init() {
		// select main scene
		selectScene(SceneNumber.Main);

		List<Stage> stages = WorldData.getInstance().getDailyStages();
		// A wrong count is only logged; the lookup below still runs and fails if the daily number
		// is past the end of the list.
		if(stages.Count != 48)
		{
			Debug.LogError("stages are not 48!!!!");
		}
		Stage thisStage = stages[GetComponent<DailyLessonRefreshCounterScript>().getDailyNumber()];
		cps.setTexts(thisStage);
	}

	private void selectScene(SceneNumber sceneNumberInput) {
		// The loop runs once per enum name, so scenes needs at least three entries, and any extra
		// ones are left untouched.
		for(int i=0; i< System.Enum.GetNames(typeof(SceneNumber)).Length; i++)
		{
			if(i==(int) sceneNumberInput)
				scenes[i].SetActive(true);
			else
				scenes[i].SetActive(false);
		}
	}

	private void onDailyLessonButtonPressed() {
		selectScene(SceneNumber.DailyLesson);
	}

	private void onStudyButtonPressed() {
		selectScene(SceneNumber.Study);
	}


	private void onLeaderboardButtonPressed () {
		sceneButton.goToChallenge();
	}

	private void onMainMenuButtonPressed () {
		selectScene(SceneNumber.Main);
	}

	private void onMyInfoButtonPressed () {

	}

	private void onHeartsButtonPressed() {

	}

	private void onDiamondsButtonPressed () {

	}

	private void onSettingButtonPressed () {

	}
}
