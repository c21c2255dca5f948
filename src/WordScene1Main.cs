/*
 * Runs the drag-jamo word exercise. init loads the word studies (a ranked range or the current
 * stage), takes a random order for them, and creates one draggable jamo per distinct letter in
 * each of the three syllable positions across all words. setWordToPlay shows the next word and
 * starts its first syllable. setCharacterToPlay picks a panel layout from the vowel shape and the
 * presence of a final consonant, arms its panels, and shows up to four candidate jamos per row,
 * including the correct one. Drops come back through isContainedIn; when every panel is solved,
 * setNextCharacter advances through the syllables and then the words until onClear.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class WordScene1Main : GameMainScript
{
    //정답/과제 시작 코드
    public const int TYPE_MOUM_BELOW = 0;
    /// <summary>
    /// The layout types also index panelList, so panelList needs six entries in this order: vowel
    /// below, right and below-right, then the same three with a final consonant.
    /// </summary>
    public const int TYPE_MOUM_RIGHT = 1;
    public const int TYPE_MOUM_BR = 2;
    public const int TYPE_MOUM_BELOW_WITH_JONG = 3;
    public const int TYPE_MOUM_RIGHT_WITH_JONG = 4;
    public const int TYPE_MOUM_BR_WITH_JONG = 5;


    /// <summary>
    /// Positions within a syllable; they index the matchings list, the sungs and currentSungs
    /// arrays and the panels list, and pick the row a jamo is laid out in.
    /// </summary>
    public const int SUNG_CHO = 0;
    public const int SUNG_JUNG = 1;
    public const int SUNG_JONG = 2;

    private const int NUMBER_OF_SUNGS_WITHOUT_JONG = 2;
    /// <summary>
    /// Row spacing is y - Y_GAP*(position-1), so row 0 sits 1.7 above this object, row 1 level with
    /// it and row 2 1.7 below; candidates in a row are 1.5 apart.
    /// </summary>
    private const float X_GAP = 1.5f;
    private const float Y_GAP = 1.7f;
    private const int NUMBER_OF_SUNGS = 3;
    /// <summary>
    /// At most this many candidate jamos are shown per row.
    /// </summary>
    private const int NUMBER_OF_HINTS = 4;
    /// <summary>
    /// Marks that no panel has reported yet in isContainedIn.
    /// </summary>
    private const int CONTAIN_INIT_STATE = -1;


    public AudioClip audioCorrect;
    public AudioClip audioWrong;
    public AudioClip audioSemiCorrect;
    public HandIconScript handIcon;
    public DraggableJamoScript jamoPrefab;
    /// <summary>
    /// Panels of the active layout in child order, rebuilt for every syllable.
    /// </summary>
    private List<JamoPanelScript> panels;
    public List<Transform> panelList;

    public WordStudyTextsSetter textSetter;

    /// <summary>
    /// Every jamo object created in init, grouped by position; they are reused for every syllable
    /// and only shown, hidden or moved.
    /// </summary>
    private List<DraggableJamoScript>[] sungs; //[0]:ㅁ, [1]:사, [2]:페 
    /// <summary>
    /// The candidates shown for the current syllable; onJamoPressed searches them to find a pressed
    /// jamo's row.
    /// </summary>
    private List<DraggableJamoScript>[] currentSungs; //[0]:ㅁ, [1]:사, [2]:페 
    private List<Study> currentStudies;
    /// <summary>
    /// Maps the number of cleared words to an index into currentStudies, which sets the order of
    /// play.
    /// </summary>
    private List<int> randomOrder;

    private int currentCharacterNumber;

    /// <summary>
    /// Set when a syllable is fully solved and reset only by init; while it is false, pressing a
    /// jamo shows the hand hint.
    /// </summary>
    private bool isExampleFinished = false;



    //My Code
    protected override void init()
    {
        gameKind = GAME_KIND_DRAG;
        base.init(); //Call init

        isExampleFinished = false;
        //Object Play
        if(GameMainScript.IsRank == true)
        {
            currentStudies = WorldData.getInstance().getRankStudies(rankBegins, rankFinishes);
            randomOrder = RandomIntegerListGenerator.getRandomIntegerList(currentStudies.Count);
        }
        else
        {
            currentStudies = WorldData.getInstance().getCurrentStageForType(Stage.WORD_STUDY_TYPE).Studies;
            randomOrder = RandomIntegerListGenerator.getRandomIntegerList(currentStudies.Count);
        }

        panels = new List<JamoPanelScript>();
        // All three rows are created even when no word has a final consonant, so indexing by
        // position always finds a list.
        sungs = new List<DraggableJamoScript>[NUMBER_OF_SUNGS];
        for (int i = 0; i < sungs.Length; i++)
        {
            sungs[i] = new List<DraggableJamoScript>();
        }
        currentSungs = new List<DraggableJamoScript>[NUMBER_OF_SUNGS];
        for (int i = 0; i < currentSungs.Length; i++)
        {
            currentSungs[i] = new List<DraggableJamoScript>();
        }

        // Jamos for every word are created up front, so later syllables only reuse existing
        // objects.
        foreach (Study wordStudy in currentStudies)
        {
            addJamos(wordStudy.getKorean());
            addAudio(wordStudy);
        }

        setWordToPlay();
    }


    //Description : word에 맞게 cchacter들을 세팅해준다. 
    private void setWordToPlay()
    {
        // wordsCleared is incremented in setNextCharacter; once it reaches the study count the
        // scene clears.
        if (getWordsCleared() < currentStudies.Count)
        {
            // e.g. with 2 of 5 words cleared the page text is '3/5'.
            string currentPageText = (getWordsCleared() + 1) + "/" + currentStudies.Count;
            currentCharacterNumber = 0; //첫번째 character을 calll해준다. 
            setTexts(currentStudies[getCurrentWordNumber()], currentPageText); //Call Texts"
            // Starts at the first syllable of the word that randomOrder selects.
            List<JamoMatching> matchings = JamoMatching.getMatchings(getCurrentWordKorean()[currentCharacterNumber]);
            setCharacterToPlay(matchings);
            playCurrentAudio();
           
        }
        else
        {
            onClear();
        }
    }

    //Description : character에 맞게 jamoPanel 세팅 및 그에 맞는 jamos를 set해준다. 
    private void setCharacterToPlay(List<JamoMatching> matchingsInput)
    {

        int type=0;

        // Fewer than three matchings means there is no final consonant. In either case the medial
        // vowel's shape selects one of three layouts, and an unlisted shape leaves type at 0. A
        // consonant shape in the vowel slot logs an error and returns without changing the screen.
        if (matchingsInput.Count < NUMBER_OF_SUNGS)
        {
            switch (matchingsInput[SUNG_JUNG].getShape())
            {
                case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                    type = TYPE_MOUM_BELOW;
                    break;
                case JamoMatching.SHAPE_MOUM_VERTICAL:
                    type = TYPE_MOUM_RIGHT;
                    break;
                case JamoMatching.SHAPE_MOUM_VH:
                    type = TYPE_MOUM_BR;
                    break;
                case JamoMatching.SHAPE_JAUM:
                    Debug.LogError("MATCHING IS WRONG");
                    return;
            }
        }
        else
        {
            switch (matchingsInput[SUNG_JUNG].getShape())
            {
                case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                    type = TYPE_MOUM_BELOW_WITH_JONG;
                    break;
                case JamoMatching.SHAPE_MOUM_VERTICAL:
                    type = TYPE_MOUM_RIGHT_WITH_JONG;
                    break;
                case JamoMatching.SHAPE_MOUM_VH:
                    type = TYPE_MOUM_BR_WITH_JONG;
                    break;
                case JamoMatching.SHAPE_JAUM:
                    Debug.LogError("MATCHING IS WRONG");
                    return;
            }
        }

        setType(type);
        //Creates panel with matchingsSets

        panels.Clear(); //Panels
        for (int i = 0; i < NUMBER_OF_SUNGS; i++)
        {
            // Reads the panel under each of the first three children of the chosen layout;
            // children without a JamoPanelScript are skipped.
            JamoPanelScript panel = panelList[type].GetChild(i).GetComponentInChildren<JamoPanelScript>();
            if (null != panel)
            {
                panels.Add(panel);
            }
        }


        for (int i = 0; i < matchingsInput.Count; i++)
        {
            Debug.Log("JAMO " + matchingsInput[i].OriginalJamo);
            // Arms panel i with the letter for position i, so a layout's child order must follow
            // initial, medial, final.
            panels[i].setAnswer(this, matchingsInput[i].OriginalJamo);
        }

        textSetter.setCurrentKoreanCharacter(currentCharacterNumber); //Set color of the current character 

        setSungsToPlay(matchingsInput);
    }


    /// <summary>
    /// Set sungs as what to play : set positions and colors
    /// </summary>
    /// <param name="sungsInput"></param>
    private void setSungsToPlay(List<JamoMatching> sungsInput)
    {
        // For each position in the syllable, shows the whole row and picks up to four random
        // jamos. It makes sure the correct one is among them, lays the picks out left to right and
        // hides the rest.
        for (int i = 0; i < sungsInput.Count; i++)
        {
            foreach (DraggableJamoScript jamo in sungs[i])
            {
                jamo.gameObject.SetActive(true);
            }

            currentSungs[i].Clear();
            // e.g. a row of 6 jamos shows 4, and a row of 2 shows both.
            int howMany = (sungs[i].Count < NUMBER_OF_HINTS) ? sungs[i].Count : NUMBER_OF_HINTS;
            List<int> sungRandomNumbers = RandomIntegerListGenerator.getRandomIntegerList(sungs[i].Count).GetRange(0, howMany);

            //Check contained Correct answer
            StringBuilder randomNumbersText = new StringBuilder();
            
            foreach (int hintPosition in sungRandomNumbers)
            {
                randomNumbersText.Append(hintPosition);
            }
            Debug.Log("RandomNumbers " + i + " : " + randomNumbersText.ToString());

            // addJamos created a jamo for every letter of every study word, so the answer's jamo
            // is looked up in this row by its letter.
            int correctAnswerPosition = sungs[i].IndexOf(getSingleSung(i, sungsInput[i].OriginalJamo));
            bool isContained = false;
            foreach (int hintPosition in sungRandomNumbers)
            {
                if (hintPosition == correctAnswerPosition)
                {
                    isContained = true;
                }
            }
            // If the random pick missed the answer, one random slot is overwritten with it, so the
            // number of candidates stays the same.
            if (isContained == false)
            {
                int randomIndex = UnityEngine.Random.Range(0, sungRandomNumbers.Count);
                sungRandomNumbers[randomIndex] = correctAnswerPosition; //change
            }


            foreach (int hintPosition in sungRandomNumbers)
            {
                currentSungs[i].Add(sungs[i][hintPosition]);
                Debug.Log("RandomNumber " + i + " : " + hintPosition);
            }
            int count = 0;

            // Candidates are placed in pick order, e.g. the third pick of the middle row goes to
            // (x+3.0, y).
            foreach (int hintPosition in sungRandomNumbers)
            {
                sungs[i][hintPosition].transform.position = new Vector3(transform.position.x + X_GAP * count,
                                                                        transform.position.y - Y_GAP * (i - 1),
                                                                        transform.position.z);
                count++;
            }

            foreach (DraggableJamoScript jamo in sungs[i])
            {
                if (currentSungs[i].IndexOf(jamo) == -1)
                {
                    jamo.gameObject.SetActive(false);
                }
            }
        }
        // With no final consonant the loop never reaches row 2, so its jamos are hidden here.
        if (sungsInput.Count <= NUMBER_OF_SUNGS_WITHOUT_JONG)
        {
            foreach (DraggableJamoScript jamo in sungs[SUNG_JONG])
            {
                jamo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Linear search of a row by current letter; returns null when none matches, and IndexOf then
    /// yields -1.
    /// </summary>
    private DraggableJamoScript getSingleSung(int sungKind, char jamoInput)
    {
        List<DraggableJamoScript> sungList = sungs[sungKind];
        foreach (DraggableJamoScript jamo in sungList)
        {
            if (jamoInput == jamo.getCurrentJamo())
            {
                return jamo;
            }
        }
        return null;
    }

    private string getCurrentWordKorean()
    {
        return currentStudies[getCurrentWordNumber()].getKorean();
    }

    private void setTexts(Study wordStudyInput, string pageTextInput)
    {
        textSetter.setCurrentWord(wordStudyInput, pageTextInput);

    }

    /// <summary>
    /// Create jamos from korean word
    /// </summary>
    /// <param name="koreanWord"></param>
    private void addJamos(string koreanWord)
    {
        // For each syllable, adds a jamo to each position's row unless one with that letter is
        // already there; the new jamo's column is the row's count at creation.
        foreach (char korean in koreanWord)
        {
            List<JamoMatching> matchingsInput = JamoMatching.getMatchings(korean);
            for (int i = 0; i < matchingsInput.Count; i++)
            {
                bool isSame = false;
                foreach (DraggableJamoScript jamoInput in sungs[i])
                {
                    if (jamoInput.getText()[0] == matchingsInput[i].OriginalJamo)
                    {
                        isSame = true;
                    }
                }
                if (!isSame)
                {
                    createJamoPrefab(matchingsInput[i].OriginalJamo, i, sungs[i].Count);
                }
            }
        }
    }

    private void createJamoPrefab(char sungInput, int sungPosition, int count)
    {
        // The initial placement uses the same grid as setSungsToPlay: count picks the column and
        // sungPosition the row.
        DraggableJamoScript jamo = Instantiate(jamoPrefab,
                                                new Vector3(transform.position.x + X_GAP * count,
                                                transform.position.y - Y_GAP * (sungPosition - 1), transform.position.z),
                                                Quaternion.identity) as DraggableJamoScript;
        jamo.init(this, sungPosition, count, sungInput);
        // All jamos play through this object's AudioSource.
        jamo.setAudioSource(GetComponent<AudioSource>());
        sungs[sungPosition].Add(jamo);
        //Finalization
        jamo.transform.SetParent(this.transform);


    }

    /// <summary>
    /// Called after a correct drop. It advances only when every panel reports finished (solved or
    /// unarmed); otherwise it plays the partial-success sound.
    /// </summary>
    public void onPanelCorrect()
    {

        Debug.Log("Panel correct");
        bool isAllCorrect = true;

        foreach (JamoPanelScript panel in panels)
        {
            Debug.Log("panel check : " + (null == panel));

            if (null != panel) {
                if (false == panel.isPanelFinished())
                {
                    isAllCorrect = false;
                    break;
                }
            }
        }

        if (isAllCorrect == true)
        {
            Debug.Log("AllPanelCorrect");
            // From here on, pressing a jamo no longer shows the hand hint.
            isExampleFinished = true;
            setNextCharacter();
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(audioSemiCorrect);
        }
    }

    private void setNextCharacter()
    {
        // Returns the placed jamos and disarms solved panels before the next layout is set up.
        foreach (JamoPanelScript panel in panels)
        {
            Debug.Log("Going Back");
            panel.reset();
        }
        currentCharacterNumber++;
        // Moves on to the next syllable of the same word; after the last one the word counts as
        // cleared.
        if (currentCharacterNumber < getCurrentWordKorean().Length)
        {
            setCharacterToPlay(JamoMatching.getMatchings(getCurrentWordKorean()[currentCharacterNumber]));
            GetComponent<AudioSource>().PlayOneShot(audioSemiCorrect);
        }
        else
        {
            onWordEnd();
            // Incremented before setWordToPlay because getCurrentWordNumber indexes randomOrder
            // with it.
            wordsCleared++;
            GetComponent<AudioSource>().PlayOneShot(audioCorrect);
            setWordToPlay(); //Next word //not just in number

        }
    }

    /// <summary>
    /// Asks every panel about the drop and merges the results with priority correct &gt; wrong &gt;
    /// not contained, ignoring inactive panels. For example, one panel answering wrong and another
    /// not contained gives wrong. If several panels answer correct, the last one wins.
    /// </summary>
    public void isContainedIn(DraggableJamoScript jamo)
    {
        JamoPanelScript correctPanel = null;
        int result = CONTAIN_INIT_STATE;

        foreach (JamoPanelScript panel in panels)
        {

            int currentResult = panel.checkContainJamo(jamo);
            Debug.Log(panel.AnswerCharacter + " : " + currentResult);
            switch (currentResult)
            {
                case JamoPanelScript.JAMO_CONTAINED_CORRECT:
                    correctPanel = panel;
                    result = currentResult;
                    break;
                case JamoPanelScript.JAMO_CONTAINED_WRONG:
                    if (result == CONTAIN_INIT_STATE || result == JamoPanelScript.JAMO_NOT_CONTAINED)
                        result = JamoPanelScript.JAMO_CONTAINED_WRONG;
                    break;
                case JamoPanelScript.JAMO_NOT_CONTAINED:
                    if (result == CONTAIN_INIT_STATE)
                        result = JamoPanelScript.JAMO_NOT_CONTAINED;
                    break;
                default:
                    break;
            }
        }

        switch (result)
        {
            // A correct drop snaps the jamo onto the panel and locks it there; the panel keeps it
            // for reset.
            case JamoPanelScript.JAMO_CONTAINED_CORRECT:
                handIcon.gameObject.SetActive(false);
                correctPanel.setFinished();
                jamo.gameObject.transform.position = correctPanel.transform.position;
                jamo.setDraggable(false);
                onPanelCorrect();
                break;
            case JamoPanelScript.JAMO_CONTAINED_WRONG:
                handIcon.gameObject.SetActive(false);
                onComboFail();
                jamo.goBack();
                GetComponent<AudioSource>().PlayOneShot(audioWrong);
                break;
            // A drop outside every armed panel only returns the jamo, with no combo loss or sound.
            case JamoPanelScript.JAMO_NOT_CONTAINED:
                jamo.goBack();
                break;
            // When no panel was armed, the result stays at -1 and the jamo is left where it was
            // dropped.
            default:
                break;
        }
    }

    private void setType(int typeInput)
    {
        // Hides every layout, then shows only the chosen one.
        foreach (Transform child in this.panelList)
        {
            child.gameObject.SetActive(false);
        }

        panelList[typeInput].gameObject.SetActive(true);

    }

    private int getWordsCleared()
    {
        return wordsCleared;
    }

    private int getCurrentWordNumber()
    {
        // wordsCleared must stay below randomOrder.Count; setWordToPlay checks this before any
        // word is read.
        return randomOrder[wordsCleared];
    }

    private void playCurrentAudio()
    {
        playAudio(getCurrentWordNumber());
    }

    private void onSpeakPressed()
    {
        playAudio(getCurrentWordNumber());
    }

    public void onJamoPressed(DraggableJamoScript jamoPressedInput)
    {
        // The row is found by searching currentSungs, and the hand moves from the pressed jamo to
        // that row's panel.
        if (false == isExampleFinished)
        {
            int sungPosition = 0;
            foreach (List<DraggableJamoScript> jamoList in currentSungs)
            {
                if (jamoList.Contains(jamoPressedInput))
                    break;
                sungPosition++;
            }
            handIcon.gameObject.SetActive(true);
            handIcon.setMovement(jamoPressedInput.transform.position, panels[sungPosition].transform.position);

        }
    }
}
