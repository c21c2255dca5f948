/*
 * Runs a word round. init loads studies, either a rank range or the word-game set, builds study
 * words and copies them into a round list in the order of a random index array. It then spawns up
 * to four word boxes and picks one on-screen word as the answer, showing it above the player and
 * playing its audio. Breaking the answer box removes that word from the screen set and the round
 * list, then refills the screen, until the round list is empty and onClear runs. A wrong box
 * reaches onFalseHeading, which flashes and fails the combo.
 */
using UnityEngine;
using System.Collections.Generic;

public class WordGameMapScript : GameMainScript {
	private const float CREATE_BOX_X_BEGIN=-7;
	private const float CREATE_BOX_X_END=7;
	private const float CREATE_BOX_Y_BEGIN=0;
	private const float CREATE_BOX_Y_END=4f;
	private const int NUMBER_OF_WORDS_FOR_ROUND=7;
	private const int NUMBER_OF_WORDS_FOR_PLAY=4;
	private const int GAME_KIND_WORD_GAME=2;

	private List<StudyWord> studyWords;
	private List<StudyWord> studyWordsForRound;
	private List<StudyWord> studyWordsForPlay;
	private StudyWord answer;
	private int currentNumber;

	public GameObject wordBoxObject;

	private void makeWordBox(StudyWord word, int i){
		// The 14-unit width is split into four 3.5-unit slots by index: i = 0 gives x in [-7,
		// -3.5] and i = 3 gives [3.5, 7].
		float x=Random.Range ((i*(CREATE_BOX_X_END-CREATE_BOX_X_BEGIN)/NUMBER_OF_WORDS_FOR_PLAY), 
		                      ((i+1)*(CREATE_BOX_X_END-CREATE_BOX_X_BEGIN)/NUMBER_OF_WORDS_FOR_PLAY))
			+CREATE_BOX_X_BEGIN;
		float y=Random.Range (CREATE_BOX_Y_BEGIN, CREATE_BOX_Y_END);
		GameObject pressBox=Instantiate(wordBoxObject);
		pressBox.transform.position = new Vector2(x, y);
		pressBox.GetComponent<WordBoxScript>().setWord(gameObject, word);
	}

	protected override void init(){
		gameKind = GAME_KIND_WORD_GAME;
		base.init();
		currentNumber=0;
		List<string[]> wordTokens = new List<string[]>();
		studyWordsForRound = new List<StudyWord>();
		studyWordsForPlay = new List<StudyWord>();
		List<Study> studies;
		if(GameMainScript.IsRank){
			studies = WorldData.getInstance().getRankStudies(GameMainScript.rankBegins, GameMainScript.rankFinishes);
		}
		else{
			studies=WorldData.getInstance().getStudiesForWordGame();
		}
		foreach(Study study in studies){
			wordTokens.Add(study.getWords().ToArray());
			addAudio(study);
		}
		
		studyWords=StudyWordHandler.loadStudyWords(wordTokens);
		
		int[] indices=RandomIntegerListGenerator.getRandomIntegerArray(studyWords.Count);
		for(int i=0;i<studyWords.Count;i++){
			StudyWord word=studyWords[indices[i]];
			studyWordsForRound.Add(word);
		}

		makeWords(studyWordsForRound);

		// speakText sends onSpeakCurrent back here, which plays the answer's audio again.
		player.speakText();
	}

	private void makeWords(List<StudyWord> wordsInput){
		// count restarts at 0 on each call, so boxes added after a break use the leftmost slots.
		// Words already on screen are skipped, and filling stops at four. After one break with
		// four on screen, a single new box appears in slot 0.
		int count=0;
		foreach(StudyWord word in wordsInput){
			if(studyWordsForPlay.Count>=NUMBER_OF_WORDS_FOR_PLAY){
				break;
			}
			if(!studyWordsForPlay.Contains(word)){
				studyWordsForPlay.Add(word);
				makeWordBox(word, count);
				count++;
			}
		}
		pickAnswer();
	}

	private void pickAnswer(){
		// The answer is drawn from every word on screen, not only the new ones. currentNumber is
		// its index in the full studyWords list and selects the audio to play.
		int i=Random.Range(0, studyWordsForPlay.Count);
		answer=studyWordsForPlay[i];
		currentNumber=studyWords.IndexOf(answer);

		player.setSpeech (answer.getWord(GameInfo.languageNumber));

		playAudio (currentNumber);
	}

	/*
	 * Received Messages
	 */
	private void onBroken(WordBoxScript boxBroken){
		// Receives the box sent with onBroken and passes its word and position on.
		onBroken (boxBroken.StudyWord, boxBroken.transform.position);
	}

	private void onBroken(StudyWord wordBroken, Vector3 wordBoxPositionInput){
		onWordEnd (wordBoxPositionInput);
		studyWordsForPlay.Remove (wordBroken);
		// The word leaves both lists so makeWords cannot spawn it again. A round of 6 words calls
		// onClear on the sixth break.
		studyWordsForRound.Remove (wordBroken);
		wordsCleared++;
		if(studyWordsForRound.Count>0){
			makeWords(studyWordsForRound);
			player.speakText();
		}
		else{
			onClear ();
		}
	}

	private void onFalseHeading(){
		flash ();
		onComboFail ();
	}

	/*
	 * About Answer
	 */

	public bool isAnswerWord(StudyWord word){
		return answer.Equals(word);
	}

	private void onSpeakCurrent(){
		// Called when the player speaks, to replay the current answer's audio.
		playAudio (currentNumber);
	}
}
