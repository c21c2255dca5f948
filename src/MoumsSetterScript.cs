/*
 * Drives a jamo study screen: it picks the jamo strings for the controller's study kind, builds a
 * split form and a pronunciation for each, lays out one button per string in pages of five, and
 * shows the selected string, its split and its bracketed pronunciation in three boxes. init must
 * run first, because every later selection indexes the audio list, the text lists, the flags and
 * the buttons by the same jamo position. Selecting a button plays its audio and marks it heard.
 * Once all have been heard, the writing button appears and leads to the writing scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class MoumsSetterScript : MainScript
{

    const int BOXES_PER_PAGE = 5; //Attention : BOXES_PER_PAGE can not be smaller than 1

    const float PLAY_AUDIO_ONE_BY_ONE_TIME = 2;

    /// <summary>
    /// Scale factors passed to setSize: the selected button is drawn at 1.2 and the other visible
    /// buttons at 1.
    /// </summary>
    const float MOUM_SMALLER = 1;
    const float MOUM_LARGER = 1.2f;

    /// <summary>
    /// Horizontal stretch applied to the pronunciation and split boxes only in the
    /// STUDY_KIND_PATCHIM kind.
    /// </summary>
    const float BOX_LONGER = 1.5f;

    /// <summary>
    /// Horizontal spacing in world units between neighbouring buttons on a page.
    /// </summary>
    const float MOUM_GAP = 1.6f; 

    const float PLAYER_POINT_X_SCENE3 = -5.8f; 
    const float PLAYER_POINT_Y_SCENE3 = -4.2f;

    public JamoStudyController controller;

    public TextBox currentMoumBox;
    public TextBox pronunciationBox;
    public TextBox seperatedCharacterBox;

    public JamoButtonScript characterButtonPrefab;
    public CharacterButtonScript wholeCharacterButtonPrefab;

    public TeacherSDScript teacher;

    private List<JamoButtonScript> jamoBoxes;
    private List<KoreanCharacter> characters;
    private List<string> pronunciations;
    private List<string> seperations;

    /// <summary>
    /// Strings shown on the buttons. Index i here matches jamoBoxes[i], pronunciations[i],
    /// seperations[i] and isJamoChecked[i], and is the audio index played for that button.
    /// </summary>
    private List<string> jamoStrings;

    public TextAsset moumCsv;

    public Color colorOrange;

    public GameObject writingButton;

    private int currentJamoNumber = 0;
    private string previousMoums = "";

    private int studyKind;

    private StudyAudioPlayer studyAudioPlayer;

    /// <summary>
    /// Index of the page on screen. Page p holds buttons p*5 through p*5+4.
    /// </summary>
    private int currentJamoPage = 0;

    /// <summary>
    /// One flag per jamo, set once its audio has been played. When every flag is true, the writing
    /// button is revealed.
    /// </summary>
    private List<bool> isJamoChecked;

    /// <summary>
    /// Wraps one character and splits it into parts through JamoMatching.getMatchings, so its
    /// pronunciation and split form are built from those parts.
    /// </summary>
    class KoreanCharacter : CharacterChunk
    {
        private List<Jamo> jamos;
        internal KoreanCharacter(char inputMoum) : base(inputMoum)
        {
            jamos = splitHangulCharacter(inputMoum);
        }


        internal char OriginalCharacter
        {
            get { return originalCharacter; }
        }


        override
        public string ToString()
        {
            return originalCharacter.ToString();
        }

        /// <summary>
        /// Concatenates each part's pronunciation in order, with no separator.
        /// </summary>
        internal string getPronunciation()
        {
            StringBuilder builder = new StringBuilder();
            foreach (Jamo jamo in jamos)
            {
                builder.Append(jamo.Matching.Pronunciation);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Joins the parts' original jamo with '+': parts A, B and C give "A+B+C", and a single
        /// part gives no plus sign.
        /// </summary>
        internal string getSeperation()
        {
            StringBuilder builder = new StringBuilder();
            int count = 0;
            foreach (Jamo jamo in jamos)
            {
                if (count > 0)
                    builder.Append("+");
                builder.Append(jamo.Matching.OriginalJamo);
                count++;
            }
            return builder.ToString();
        }

        internal List<Jamo> splitHangulCharacter(char wholeCharacter)
        {
            List<Jamo> jamos = new List<Jamo>();
            List<JamoMatching> matchings = JamoMatching.getMatchings(wholeCharacter);
            foreach (JamoMatching matching in matchings)
            {
                jamos.Add(new Jamo(matching));
            }
            return jamos;
        }
    }

    class Jamo : JamoChunk
    {
        internal Jamo(JamoMatching matchingInput) : base(matchingInput)
        {}
    }

    override
        protected void init()
    {
        // Starts again at the first jamo and the first page, because the lists below are rebuilt
        // from scratch.
        currentJamoNumber = 0;
        currentJamoPage = 0;

        studyAudioPlayer = GetComponent<StudyAudioPlayer>();

        isJamoChecked = new List<bool>();
        jamoBoxes = new List<JamoButtonScript>();

        studyKind = controller.getStudyKind();
        // The consonant and vowel kinds take the controller's current strings, and the patchim
        // kind takes getNextBatchimStrings and widens the two info boxes. The consonant kind also
        // hides the split box, which setPronunciation then skips.
        switch (studyKind)
        {
            case JamoStudyController.STUDY_KIND_CONSONANT:
                // consonants
                jamoStrings = controller.getCurrentJamoStrings();
                seperatedCharacterBox.setActive(false);
                break;
            case JamoStudyController.STUDY_KIND_VOWEL:
                // vowels
                jamoStrings = controller.getCurrentJamoStrings();
                break;
            case JamoStudyController.STUDY_KIND_PATCHIM:
                // batchims
                jamoStrings = controller.getNextBatchimStrings();

                // longer paint box size
                Vector3 boxScale = pronunciationBox.GetComponentInChildren<SpriteRenderer>().transform.localScale;
                boxScale.x *= BOX_LONGER;
                pronunciationBox.GetComponentInChildren<SpriteRenderer>().transform.localScale = boxScale;

                boxScale = seperatedCharacterBox.GetComponentInChildren<SpriteRenderer>().transform.localScale;
                boxScale.x *= BOX_LONGER;
                seperatedCharacterBox.GetComponentInChildren<SpriteRenderer>().transform.localScale = boxScale;

                break;
            default:
                break;
        }

        // add audio files
        foreach (Study study in controller.getStageStudies())
        {
            studyAudioPlayer.addAudio(WorldData.getInstance().getStudyIndex(study));
        }

        // One unchecked flag per string, so the flags line up with the buttons created below.
        for (int i = 0; i < jamoStrings.Count; i++)
        {
            isJamoChecked.Add(false);
        }

        // initJamos must run before anything that calls setExtraBoxes, since that method reads
        // seperations and pronunciations at the current index.
        initJamos(jamoStrings);
        initJamoBoxes(jamoStrings);
        // jamoStrings must be non-empty, or this index fails.
        jamoBoxes[currentJamoNumber].setSize(MOUM_LARGER);
        jamoBoxes[currentJamoNumber].setTextColor(colorOrange);
        setExtraBoxes(currentJamoNumber);

        // Shows page 0 and selects its first button, which also plays that button's audio and
        // marks it heard.
        setCurrentJamoPage(0);
    }

    private void onPlayAudioClicked()
    {
        playCurrentAudio();
    }

    /// <summary>
    /// Plays the audio for the current position, marks it heard and shows the writing button once
    /// every flag is set. With 3 jamo, hearing 0, then 2, then 1 reveals the button on the third
    /// play. The teacher is notified on every play.
    /// </summary>
    private void playCurrentAudio()
    {
        studyAudioPlayer.playAudio(currentJamoNumber);

        isJamoChecked[currentJamoNumber] = true;
        bool isAllChecked = true;

        foreach (bool isChecked in isJamoChecked)
        {
            if (!isChecked)
            {
                isAllChecked = false;
            }
        }

        if (isAllChecked)
            writingButton.SetActive(true);

        teacher.onTeach();
    }

    private void onNextClicked()
    {
        // Wraps around: moving past the last button returns to 0.
        currentJamoNumber++;

        if (currentJamoNumber >= jamoBoxes.Count)
            currentJamoNumber = 0;

        // If the new position is still on the shown page, it is selected directly; otherwise the
        // next page opens at its first button. With 7 buttons, going from 4 to 5 opens page 1 at
        // 5. Going from 6 wraps to 0, which lies outside page 1, so setNextJamoPage wraps the page
        // back to 0.
        if (currentJamoNumber >= currentJamoPage * BOXES_PER_PAGE && currentJamoNumber < (currentJamoPage + 1) * BOXES_PER_PAGE)
        {
            onJamoPressed(jamoBoxes[currentJamoNumber]);
        }
        else
        {
            setNextJamoPage();
        }
    }

    private void onNextPageButtonPressed()
    {
        setNextJamoPage();
    }

    private void setCurrentJamoPage(int pageNumberInput)
    {
        // Only the chosen page's buttons are active. They are switched on before onJamoPressed
        // runs, so its isActiveAndEnabled check sees the new page.
        for (int i = 0; i < jamoBoxes.Count; i++)
        {
            if (i >= pageNumberInput * BOXES_PER_PAGE && i < (pageNumberInput + 1) * BOXES_PER_PAGE)
            {
                jamoBoxes[i].gameObject.SetActive(true);
            }
            else
            {
                jamoBoxes[i].gameObject.SetActive(false);
            }
        }
        // Selecting a page always selects its first button.
        currentJamoNumber = pageNumberInput * BOXES_PER_PAGE;
        onJamoPressed(jamoBoxes[currentJamoNumber]);
    }

    private void setNextJamoPage()
    {
        currentJamoPage++;
        // Going past the last page wraps back to page 0.
        if (currentJamoPage >= getTotalJamoPages())
        {
            currentJamoPage = 0;
        }
        setCurrentJamoPage(currentJamoPage);
    }

    private int getTotalJamoPages()
    {
        // Ceiling of count / 5 using integer division: 5 buttons give 4/5+1 = 1 page, and 6 give
        // 5/5+1 = 2.
        return (jamoBoxes.Count - 1) / BOXES_PER_PAGE + 1;
    }

    private void onJamoPressed(JamoButtonScript buttonPressed)
    {
        // The position comes from the button's index in jamoBoxes, so the pressed button must be
        // in that list.
        currentJamoNumber = jamoBoxes.IndexOf(buttonPressed);
        playCurrentAudio();
        // The pressed button is enlarged and turned orange. Other buttons are reset only if they
        // are active, so buttons on hidden pages keep their look until their page is shown and a
        // button is reselected.
        foreach (JamoButtonScript jamoBox in jamoBoxes)
        {
            if (jamoBox == buttonPressed)
            {
                jamoBox.setSize(MOUM_LARGER);
                jamoBox.setTextColor(colorOrange);
            }
            else if (jamoBox.isActiveAndEnabled)
            {
                jamoBox.setSize(MOUM_SMALLER);
                jamoBox.setTextColor(Color.black);
            }
        }
        setExtraBoxes(currentJamoNumber);
    }

    private void setExtraBoxes(int number)
    {
        Debug.Log("MoumNumber==" + number);
        // Sets currentJamoNumber itself, then fills the three info boxes from the parallel lists
        // at that index.
        currentJamoNumber = number;
        setPronunciation(jamoStrings[currentJamoNumber], seperations[currentJamoNumber], pronunciations[currentJamoNumber]);
    }

    /// <summary>
    /// Same display as the string overload, but takes the text from a KoreanCharacter and builds
    /// its split and pronunciation from the character's parts.
    /// </summary>
    private void setPronunciation(KoreanCharacter moum)
    {
        currentMoumBox.setText(moum.OriginalCharacter);
        if (seperatedCharacterBox.isActiveAndEnabled)
        {
            seperatedCharacterBox.setText(moum.getSeperation());
        }
        pronunciationBox.setText('[' + moum.getPronunciation() + ']');
    }

    private void setPronunciation(string originalWord, string seperation, string pronunciation)
    {
        currentMoumBox.setText(originalWord);
        if (seperatedCharacterBox.isActiveAndEnabled)
        {
            seperatedCharacterBox.setText(seperation);
        }
        // The pronunciation is shown in square brackets, so "a" becomes "[a]".
        pronunciationBox.setText('[' + pronunciation + ']');
    }

    /// <summary>
    /// Builds one KoreanCharacter per character of the string, normalised by study kind in the same
    /// way as the list overload below. Any other kind adds nothing.
    /// </summary>
    void initJamos(string jamosInput)
    {
        characters = new List<KoreanCharacter>();

        foreach (char moumChar in jamosInput)
        {
            switch (studyKind)
            {
                case JamoStudyController.STUDY_KIND_CONSONANT:
                    characters.Add(new KoreanCharacter
                        (JamoMatching.getNormalizedJaum(moumChar)));
                    break;
                case JamoStudyController.STUDY_KIND_VOWEL:
                    characters.Add(new KoreanCharacter
                        (JamoMatching.getIeungPlusMoum(moumChar)));
                    break;
                case JamoStudyController.STUDY_KIND_PATCHIM:
                    characters.Add(new KoreanCharacter
                        (moumChar));
                    break;
            }
        }
        
    }

    /// <summary>
    /// Builds the parallel split and pronunciation lists. The consonant and vowel kinds use only
    /// the first character of each string after normalising it, so those strings must not be empty.
    /// Patchim strings are used whole.
    /// </summary>
    void initJamos(List<string> jamoStringList)
    {
        pronunciations = new List<string>();
        seperations = new List<string>();

        foreach (string jamoString in jamoStringList)
        {
            switch (studyKind)
            {
                case JamoStudyController.STUDY_KIND_CONSONANT:
                    string jamo = (JamoMatching.getNormalizedJaum(jamoString[0])).ToString();
                    seperations.Add(JamoMatching.getSeperation(jamo));
                    pronunciations.Add(JamoMatching.getPronunciation(jamo));
                    
                    break;
                case JamoStudyController.STUDY_KIND_VOWEL:
                    jamo = (JamoMatching.getIeungPlusMoum(jamoString[0])).ToString();
                    seperations.Add(JamoMatching.getSeperation(jamo));
                    pronunciations.Add(JamoMatching.getPronunciation(jamo));
                    break;
                case JamoStudyController.STUDY_KIND_PATCHIM:
                    seperations.Add(JamoMatching.getSeperation(jamoString));
                    pronunciations.Add(JamoMatching.getPronunciation(jamoString));
                    break;
            }
        }
    }

    void initJamoBoxes(List<string> jamoStringList)
    {
        int jamoCount = 0;
        float widerJamo = 0;

        List<JamoButtonScript> instantiatedJamoBoxes = new List<JamoButtonScript>();

        foreach (string jamoString in jamoStringList)
        {
            // Every sixth box starts a new page at the same x offsets as the first. Pages are never
            // shown together, so their boxes may overlap.
            if (jamoCount % BOXES_PER_PAGE == 0)
            {
                widerJamo = 0;
                instantiatedJamoBoxes.Clear();
            }

            // A string of two or more characters adds a 0.25 gap before its box and another after
            // it. At slot 0, widerJamo becomes 0.25, so posX = x + 1 + 0.25 * 1.6 = x + 1.4, and
            // slot 1 then lands at x + 1 + 1.5 * 1.6 = x + 3.4.
            if (jamoString.Length >= 2)
            {
                widerJamo += 0.25f;
            }
            float posX = transform.position.x + 1 + (jamoCount % BOXES_PER_PAGE + widerJamo) * MOUM_GAP;

            if (jamoString.Length >= 2)
            {
                widerJamo += 0.25f;
            }

            JamoButtonScript jamoBox = (JamoButtonScript)Instantiate(characterButtonPrefab,
                new Vector3(posX, transform.position.y, transform.position.z),
                Quaternion.identity);

            instantiatedJamoBoxes.Add(jamoBox);

            // widerJamo reaches 2.5 (5 * 0.5) only when all five strings on a page have two or
            // more characters, and only at the fifth box. In that case every box of the page moves
            // one unit left.
            if (widerJamo >= 2.5f)
            {
                foreach (JamoButtonScript instantiatedJamoBox in instantiatedJamoBoxes)
                {
                    instantiatedJamoBox.transform.Translate(-1, 0, 0);
                }
            }

            jamoBox.setText(jamoString);
            // Parented here so that the final translate moves every button along with this object.
            jamoBox.transform.SetParent(transform);
            jamoBox.setMain(gameObject);
            jamoBoxes.Add(jamoBox);
            jamoCount++;
        }

        // Shifts this object left by an amount based on the total count: sumX is 1.6 * n(n-1)/2,
        // divided by n+1 and then by the page count. With 5 buttons, 16 / 6 ≈ 2.67 on one page, so
        // the shift is 2.67. With 7 buttons, 33.6 / 8 = 4.2 over two pages, so the shift is 2.1.
        float sumX = 0;

        for (int i = 0; i < jamoCount; i++)
        {
            sumX += i * MOUM_GAP;
        }

        float centerX = sumX / (jamoCount + 1);

        transform.Translate(-centerX / getTotalJamoPages(), 0, 0);
    }

    private void onWritingButtonPressed()
    {
        controller.goToSceneWriting();
    }

    /// <summary>
    /// Pressing the teacher replays the current jamo, which also counts as hearing it.
    /// </summary>
    private void onTeacherPressed()
    {
        playCurrentAudio();
    }
}
