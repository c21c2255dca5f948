/*
 * Runs a word-study screen. init loads the current word-study stage into per-study lists of words,
 * images, audio and seen flags, shows the first word and plays it. textNumber is the shared cursor
 * that the next button, play-all and the text boxes all follow. The stage is cleared once every
 * word has been played at least once. A web view beside it shows dictionary lookups, and a board
 * toggles between a word list and language choices.
 */
using UnityEngine;

public class WordKoreanScript : MainScript
{
	private const float PLAY_AUDIO_ONE_BY_ONE_TIME = 3.0f;

	private const float TEXT_WIDTH_ON_SENTENCE_SCREEN = 20;

	private const int NUMBER_OF_LINE_IN_BOX = 5;

	public SceneChangeButton sceneButton;
	public WordStudyBoxScript wordBoxObject;
	public TeacherSDScript teacher;
	public TextBox foreignTextBox;
	public TextBox koreanTextBox;
	public TextBox pageTextBox;
	public GameObject finishButton;
	public PlayAllButtonScript playAllButton;
	public WordImagesScript wordImage;
	public WordImageLoaderScript wordImageLoader;

	//0 - WORD, 1 - Sentence
	public int level = 0;
	private int textNumber;

	public bool isSentenceStudy = false;

	private StudyAudioPlayer studyAudioPlayer;

	private const int LEVEL_WORD = 0;
	private const int LEVEL_SENTENCE = 1;

	public WebViewObject wbo;

	private int wordListPage;
	public GameObject wordListBoxHolder;

	private const int WORDBOX_PAGE_LANGUAGE_SELECTION = -1;

	public LanguageSelectorScript languageSelectionBoard;
	public WordSelectorScript wordSelectionBoard;

	private const bool WORD_LANGUAGE = false;
	private const bool WORD_WORD = true;

	public MenuButtonScript changeWordLanguageButton;

	System.Collections.Generic.List<StudyWord> studyWords;
	System.Collections.Generic.List<Sprite> sprites;
	/// <summary>
	/// Holds one entry per study, added in the same loop as the sprites and the audio. An entry
	/// turns true when that word's audio is played.
	/// </summary>
	System.Collections.Generic.List<bool> isWordChecked;

	WorldData worldData;
	NaverDictionaryLinker ndl;

	//Private methods
	protected override void init()
	{
		wordListPage = 0;
		sprites = new System.Collections.Generic.List<Sprite>();
		isWordChecked = new System.Collections.Generic.List<bool>();
        studyAudioPlayer = GetComponent<StudyAudioPlayer>();

		finishButton.SetActive(false);

		playAllButton.init(this.gameObject);

		worldData = WorldData.getInstance();
		var wordsList = new System.Collections.Generic.List<string[]>();
		var koreanList = new System.Collections.Generic.List<string>();
		foreach (var study in worldData.getCurrentStageForType(Stage.WORD_STUDY_TYPE).Studies)
		{
			wordsList.Add(study.getWords().ToArray());
            var index = worldData.getStudyIndex(study);
			sprites.Add(wordImageLoader.getSprite(index));
            studyAudioPlayer.addAudio(index);
			isWordChecked.Add(false);
			koreanList.Add(study.getKorean());
		}
		studyWords = StudyWordHandler.loadStudyWords(wordsList);

		wordSelectionBoard.makeWordList(koreanList, this);

		setWordPage(WORD_WORD);

		textNumber = 0;
		setTextBoxes();		
		setWordListOff();

		playCurrentAudio();

		ndl = GetComponent<NaverDictionaryLinker>();
		ndl.init();

		wbo.Init(null, false);
		wbo.SetCenterPositionWithScale(new Vector2(0.0f, 0.0f), new Vector2(1.0f, 1.0f));
		// A right margin of half the screen width confines the web view to the left half of the
		// screen.
		wbo.SetMargins(0, 0, Screen.width / 2, 0);
		wbo.SetVisibility(false);
		languageSelectionBoard.makeWordList(ndl.getLanguageSelections());
	}

		void setTextBoxes ()
		{
			// The page counter is one-based: cursor 0 with 8 words reads 1/8.
			pageTextBox.setText(((textNumber+1) + "/" + studyWords.Count));
			koreanTextBox.setText(studyWords[textNumber].getKorean());
			foreignTextBox.setText(studyWords[textNumber].getWord(GameInfo.languageNumber));
			// Only word level updates the image.
			if (level == LEVEL_WORD) {wordImage.setImage(sprites[textNumber]);}

		}

		void setCurrent ()
		{
			setTextBoxes();
		}

		void setCurrent (int inputNumber)
		{
			textNumber = inputNumber;
			setTextBoxes();
		}

	void onNextClicked ()
	{
		if (!playAllButton.isPlaying())
		{
			setNext();
			setTextBoxes();
			playCurrentAudio();
		}
	}

		void playCurrentAudio ()
		{
			studyAudioPlayer.playAudio(textNumber);
			teacher.onTeach();
			// The word is marked seen before the check, so the last unseen word clears the stage
			// as it plays. Every later play also calls clearStudyStage, because all flags stay
			// true.
			isWordChecked[textNumber]=true;
			var isAllSeen = true;
			foreach (var isSeen in isWordChecked)
			{
				if (!isSeen)
				{
					isAllSeen=false;
					break;
				}
			}

			if (isAllSeen)
			{
				clearStudyStage();
				finishButton.SetActive(true);
			}
		}

	void onPlayAudioClicked ()
	{
		if (playAllButton.isPlaying())
		{
		}
		else
		{
			playCurrentAudio();
		}
	}

		/// <summary>
		/// Advances the cursor and wraps past the last word back to 0, returning false on the wrap:
		/// with 5 words, 4 becomes 0 and the result is false.
		/// </summary>
		bool setNext ()
		{
			var returnValue = true;
			textNumber++;
			if (textNumber >= studyWords.Count)
			{
				textNumber = 0;
				returnValue  = false;
			}

			setCurrent();
			return returnValue;
		}



	void onPlayAllClicked ()
	{
		if (playAllButton.isPlaying())
		{
			setCurrent(0);
			playCurrentAudio();
			// Play-all starts from the first word and schedules the next step after the fixed
			// three-second delay.
			Invoke("playAudioOneByOne", PLAY_AUDIO_ONE_BY_ONE_TIME);
		}
		else
		{

		}
	}

		void playAudioOneByOne ()
		{
			if (playAllButton.isPlaying())
			{
				// Each step plays one word and reschedules itself. The wrap back to 0 ends the
				// chain by pausing the play-all button, which leaves the cursor on the first word.
				// Stopping play-all also ends the chain at the next step.
				if (setNext())
				{
					playCurrentAudio();
					Invoke("playAudioOneByOne", PLAY_AUDIO_ONE_BY_ONE_TIME);
				}
				else
				{
					playAllButton.setPaused();
				}
			}
			else
			{
			}


		}

	void onDictionaryPressed ()
	{
		if (playAllButton.isPlaying() == false)
		{
			setWordListOn();
		}
	}

		public string getCurrentWord ()
		{
			return studyWords [textNumber].getKorean ();
		}

	void onTeacherPressed ()
	{
		playCurrentAudio();
	}

	public void searchWord(string wordInput)
	{
		var ndl = GetComponent<NaverDictionaryLinker>();
		// The saved language number is cast to the linker's country enum to build the lookup
		// address for the word.
		var address = ndl.getCountryAddress((NaverDictionaryLinker.CountryNumber)(UserDataScript.getUserData().loadLanguageNumber()), wordInput);
		wbo.LoadURL(address);
	}

	void onWordPressed (string koreanWordToSearch)
	{
		searchWord(koreanWordToSearch);
	}


	void setWordPage (bool isWordPage)
	{
		if (isWordPage)
		{
			languageSelectionBoard.gameObject.SetActive(false);
			wordSelectionBoard.gameObject.SetActive(true);
			changeWordLanguageButton.setText("Change Language");
		}
		else
		{
			languageSelectionBoard.gameObject.SetActive(true);
			wordSelectionBoard.gameObject.SetActive(false);
			changeWordLanguageButton.setText("OK");
		}
	}

	void onLanguageSelectPressed ()
	{
		// If the language board is showing, this switches to the word page; otherwise it switches
		// to the language page.
		setWordPage(languageSelectionBoard.gameObject.activeInHierarchy);
	}

	void onWordListBoxClose ()
	{
		setWordListOff();	
	}

		void setWordListOff ()
		{
			wordListBoxHolder.SetActive(false);
			wbo.SetVisibility(false);
		}
		void setWordListOn ()
		{
			wordListBoxHolder.SetActive(true);
			wbo.SetVisibility(true);
			searchWord(studyWords[textNumber].getKorean());
		}

}
