/*
 * Builds the target word of a hangman round as a set of hidden letter boxes. reset registers this
 * component as the shared instance, removes the previous word's boxes and builds a HangmanWord.
 * HangmanWord makes one HangmanCharacter per character, and each character splits into jamo
 * matchings and places one box per jamo. A box's position depends on its slot and its shape. Every
 * box is spawned from the jamoBox prefab as a child of instance and starts with its text hidden.
 * HangmanJamo keeps per-jamo flags that checkJamo sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class HangmanSubjectScript : MonoBehaviour
{
    /// <summary>
    /// The nested classes use this shared field because they have no reference of their own. It is
    /// set on the first reset and never replaced, so every box is parented under the first
    /// component that called reset.
    /// </summary>
    internal static HangmanSubjectScript instance = null;

    private const string PRONUNCIATION_GAP = " ";

    /// <summary>
    /// Spacing between jamo slots inside one character, used both rightward and downward.
    /// </summary>
    public const float JAMO_GAP = 0.7f;
    /// <summary>
    /// Horizontal distance between neighbouring characters. Character n starts CHARACTER_GAP * n to
    /// the right of this object.
    /// </summary>
    public const float CHARACTER_GAP = 2;

    public GameObject jamoBox;

    private HangmanWord subject;

    /// <summary>
    /// Must run before any nested class is built, because those classes all reach the component
    /// through instance.
    /// </summary>
    public void reset(string subjectInput)
    {
        if (instance == null)
        {
            instance = this;
        }

        resetPronunciation();

        // Destroys the old word's boxes before the new word builds its own. Without this step,
        // both words would stay on screen.
        if (subject != null)
        {
            subject.remove();
        }

        subject = new HangmanWord(subjectInput);
    }

    private void createSubjectPronunciation(char charInput)
    {
    }

    private void resetPronunciation()
    {

    }

    private void addPronunciation(string pronunciation)
    {
  
    }

    /// <summary>
    /// Makes a hidden box from the prefab at the prefab's own position and parents it under
    /// instance.
    /// </summary>
    internal GameObject createTextBox(int position)
    {
        // Returns null if no reset has set instance yet.
        if (instance == null)
        {
            Debug.LogError("you have to init() the HangmanSubjectScript before using it");
            return null;
        }

        GameObject head = Instantiate(jamoBox);

        head.transform.SetParent(instance.transform);

        head.GetComponent<TextBox>().hideText();

        return head;
    }

    /// <summary>
    /// Spawns a box at a world position and scales it by sizeInput, which is 1 or 0.8 in
    /// HangmanCharacter. It then parents the box under instance and hides its text.
    /// </summary>
    internal GameObject createTextBox(Vector3 positionInput, float sizeInput)
    {

        if (instance == null)
        {
            Debug.LogError("you have to init() the HangmanSubjectScript before using it");
            return null;
        }


        GameObject head = Instantiate(jamoBox, positionInput, Quaternion.identity) as GameObject;

        head.transform.localScale *= sizeInput;
        // SetParent keeps the world position that was just given, so the placement is not shifted
        // by the parent's transform.
        head.transform.SetParent(instance.transform);

        // Every box starts with its text hidden. HangmanTesterScript calls showText on a box when
        // a matching key is pressed.
        head.GetComponent<TextBox>().hideText();


        return head;
    }

    /// <summary>
    /// Holds one HangmanCharacter per character of the word, each placed by its index within the
    /// word.
    /// </summary>
    private class HangmanWord : WordChunk
    {
        protected List<HangmanCharacter> characterChunks;

        internal HangmanWord(string inputWord) : base(inputWord)
        {
            characterChunks = new List<HangmanCharacter>();

            int position = 0;
            // Calls addPronunciation in this order: an opening bracket, each character's jamo
            // pronunciations (added while that character is built), a gap between characters but
            // not after the last one, then a closing bracket.
            instance.addPronunciation("[");
            foreach (char c in originalWord)
            {
                characterChunks.Add(new HangmanCharacter(c, position));
                // position is the character's index. Character 2 of a word therefore sits 2 *
                // CHARACTER_GAP to the right of the component.
                position++;

                if (position < originalWord.Length)
                {
                    instance.addPronunciation(PRONUNCIATION_GAP);
                }
            }
            instance.addPronunciation("]");
        }

        /// <summary>
        /// Destroys every jamo box of every character. reset calls this before building the next
        /// word.
        /// </summary>
        internal void remove()
        {
            foreach (HangmanCharacter hc in characterChunks)
            {
                hc.remove();
            }
        }

        /// <summary>
        /// Passes a typed jamo down to every character so that each matching entry gets flagged.
        /// </summary>
        internal void checkJamo(char inputJamo)
        {
            foreach (HangmanCharacter hc in characterChunks)
            {
                hc.checkJamo(inputJamo);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(originalWord);

            foreach (CharacterChunk cc in characterChunks)
            {
                sb.Append('\n').Append(' ').Append(cc.ToString());
            }

            return sb.ToString();
        }
        
    }

    /// <summary>
    /// One character of the word: its jamo matchings and the boxes that show them, laid out around
    /// a point this.position * CHARACTER_GAP to the right.
    /// </summary>
    private class HangmanCharacter : CharacterChunk
    {
        /// <summary>
        /// Slot indices for a character's matchings, taken in list order. The first matching fills
        /// slot 0, the second slot 1 and the third slot 2.
        /// </summary>
        private const int SUNG_CHO = 0;
        private const int SUNG_JUNG = 1;
        private const int SUNG_JONG = 2;

        /// <summary>
        /// SIZE_SMALL is used when a slot holds two jamo side by side. POSITION_ADJUSTMENT is the
        /// sideways offset of each box in such a pair, and the step between repeated right-side
        /// vowels.
        /// </summary>
        private const float SIZE_NORMAL = 1f;
        private const float SIZE_SMALL = 0.8f;
        private const float POSITION_ADJUSTMENT = 0.2f;

        private List<GameObject> jamoBoxes;

        protected List<HangmanJamo> jamoChunks;
        /// <summary>
        /// The character's index in the word. A local variable in createCharacterJamoBoxes shadows
        /// this name, so that method reads it as this.position.
        /// </summary>
        int position;

        /// <summary>
        /// The jamo list is built first because createCharacterJamoBoxes places its boxes from that
        /// list.
        /// </summary>
        internal HangmanCharacter(char inputCharacter, int position) : base(inputCharacter)
        {
            this.position = position;
            jamoChunks = splitHangulCharacter(originalCharacter);
            jamoBoxes = new List<GameObject>();

            createCharacterJamoBoxes(jamoChunks);
        }

        /// <summary>
        /// Places one box per jamo according to its slot. Slot 0 gets one box at the origin, or two
        /// small boxes 0.2 to the left and right. In slot 1, each vowel goes below the origin if
        /// horizontal or to its right if vertical. Slot 2 boxes sit 2 * JAMO_GAP below the origin,
        /// shifted by the slot-1 vowel counts. Lengths without a matching case get no box.
        /// </summary>
        internal void createCharacterJamoBoxes(List<HangmanJamo> jamoChunksInput)
        {
            // The character's origin is the component position moved right by CHARACTER_GAP for
            // each preceding character.
            Vector3 position = instance.transform.position;
            position.x += CHARACTER_GAP * this.position;

            Vector3 initialPosition = position;
            Vector3 initialLeft = position + new Vector3(-POSITION_ADJUSTMENT, 0);
            Vector3 initialRight = position + new Vector3(POSITION_ADJUSTMENT, 0);
            // Example with JAMO_GAP 0.7: a character at index 1 has its origin at x + 2. Its right
            // vowels start at x + 2.7, its below vowel sits at y − 0.7 and its finals sit at y −
            // 1.4.
            Vector3 rightVowelPosition = position + new Vector3(JAMO_GAP, 0);
            Vector3 belowVowelPosition = position + new Vector3(0, -JAMO_GAP);
            Vector3 finalPosition = position + new Vector3(0, -JAMO_GAP * 2);
            Vector3 finalLeft = position + new Vector3(-POSITION_ADJUSTMENT, -JAMO_GAP * 2);
            Vector3 finalRight = position + new Vector3(POSITION_ADJUSTMENT, -JAMO_GAP * 2);

            int sungPosition = 0;

            // Count the vowels placed to the right and below. Later boxes use these counts:
            // further right vowels and all final boxes are shifted by them.
            int j_right = 0;
            int j_below = 0;
            int j_below_extended = 0;

            foreach (JamoChunk jamoChunk in jamoChunksInput)
            {
                // Each matching's pronunciation is passed on in slot order, including matchings
                // that end up with no box.
                instance.addPronunciation(jamoChunk.Matching.Pronunciation);

                switch (sungPosition)
                {
                    case SUNG_CHO:  // 초성

                        // A slot-0 matching of length 2 is drawn as two small boxes side by side.
                        // Any length other than 1 or 2 draws nothing.
                        switch (jamoChunk.Matching.MatchingJamos.Length)
                        {
                            case 1:
                                {
                                    GameObject head = instance.createTextBox(initialPosition, SIZE_NORMAL);
                                    head.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[0]);

                                    jamoBoxes.Add(head);
                                }
                                break;

                            case 2:
                                {
                                    GameObject choLeft = instance.createTextBox(initialLeft, SIZE_SMALL);
                                    choLeft.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[0]);

                                    GameObject choRight = instance.createTextBox(initialRight, SIZE_SMALL);
                                    choRight.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[1]);

                                    jamoBoxes.Add(choLeft);
                                    jamoBoxes.Add(choRight);
                                }

                                break;

                        }

                        break;

                    case SUNG_JUNG: // 중성

                        switch (jamoChunk.Matching.MatchingJamos.Length)
                        {
                            // For a single vowel, a shape that is neither horizontal nor vertical
                            // makes no box, and the null check skips it.
                            case 1:

                                for (int j = 0; j < jamoChunk.Matching.MatchingJamos.Length; j++)
                                {
                                    int shape = JamoMatching.getJamoShape(jamoChunk.Matching.MatchingJamos[j]);

                                    GameObject go = null;

                                    switch (shape)
                                    {
                                        case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                                            go = instance.createTextBox(belowVowelPosition, SIZE_NORMAL);
                                            // Each horizontal vowel counted here later moves the
                                            // final boxes up by POSITION_ADJUSTMENT.
                                            j_below_extended++;
                                            break;

                                        case JamoMatching.SHAPE_MOUM_VERTICAL:
                                            // Each further vertical vowel sits another
                                            // POSITION_ADJUSTMENT to the right. The first sits at
                                            // +0.7 and the second at +0.9.
                                            go = instance.createTextBox(rightVowelPosition + new Vector3(j_right * POSITION_ADJUSTMENT, 0), SIZE_NORMAL);
                                            j_right++;
                                            break;
                                    }

                                    if (go != null)
                                    {
                                        go.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[j]);

                                        jamoBoxes.Add(go);
                                    }
                                }

                                break;

                            // A two-jamo vowel is placed jamo by jamo according to each one's
                            // shape, so a horizontal part goes below and a vertical part goes to
                            // the right.
                            case 2:
                                // 중성 - 이중 
                                for (int j = 0; j < jamoChunk.Matching.MatchingJamos.Length; j++)
                                {
                                    int shape = JamoMatching.getJamoShape(jamoChunk.Matching.MatchingJamos[j]);

                                    GameObject go = null;

                                    switch (shape)
                                    {
                                        case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                                            go = instance.createTextBox(belowVowelPosition, SIZE_NORMAL);
                                            j_below_extended++;
                                            break;

                                        case JamoMatching.SHAPE_MOUM_VERTICAL:
                                            go = instance.createTextBox(rightVowelPosition + new Vector3(j_right * POSITION_ADJUSTMENT, 0), SIZE_NORMAL);
                                            j_right++;
                                            break;
                                    }

                                    go.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[j]);

                                    jamoBoxes.Add(go);

                                }

                                break;

                            case 3:

                                // 중성 - 삼중
                                for (int j = 0; j < jamoChunk.Matching.MatchingJamos.Length; j++)
                                {
                                    GameObject go = null;
                                    int shape = JamoMatching.getJamoShape(jamoChunk.Matching.MatchingJamos[j]);

                                    switch (shape)
                                    {
                                        case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                                            go = instance.createTextBox(belowVowelPosition, SIZE_NORMAL);
                                            j_below_extended++;
                                            break;

                                        case JamoMatching.SHAPE_MOUM_VERTICAL:
                                            go = instance.createTextBox(rightVowelPosition + new Vector3(j_right * POSITION_ADJUSTMENT, 0), SIZE_NORMAL);
                                            j_right++;
                                            break;

                                    }

                                    go.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[j]);

                                    jamoBoxes.Add(go);

                                }

                                break;
                        }


                        break;

                    case SUNG_JONG: // 종성

                        switch (jamoChunk.Matching.MatchingJamos.Length)
                        {
                            case 1:
                                {
                                    // With one vertical vowel (j_right 1) and no horizontal one,
                                    // the final sits at (0.2, −1.4) from the origin. With one
                                    // horizontal vowel instead, it sits at (0, −1.2).
                                    GameObject jong = instance.createTextBox(finalPosition + new Vector3(j_right * POSITION_ADJUSTMENT, j_below_extended * POSITION_ADJUSTMENT, 0), SIZE_NORMAL);
                                    jong.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[0]);

                                    jamoBoxes.Add(jong);
                                }
                                break;

                            case 2:
                                {
                                    // For a pair of finals, two small boxes sit 0.2 to the left
                                    // and right of the shifted final spot.
                                    GameObject jongLeft = instance.createTextBox(finalLeft + new Vector3(j_right * POSITION_ADJUSTMENT, j_below_extended * POSITION_ADJUSTMENT, 0), SIZE_SMALL);
                                    GameObject jongRight = instance.createTextBox(finalRight + new Vector3(j_right * POSITION_ADJUSTMENT, j_below_extended * POSITION_ADJUSTMENT, 0), SIZE_SMALL);

                                    jongLeft.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[0]);
                                    jamoBoxes.Add(jongLeft);

                                    jongRight.GetComponent<JamoBoxScript>().setJamo(jamoChunk.Matching.MatchingJamos[1]);
                                    jamoBoxes.Add(jongRight);
                                }
                                break;
                        }

                        break;
                }




                // Moves to the next slot for the next matching. A fourth matching falls through
                // every case and gets no box.
                sungPosition++;
            }
        }

        /// <summary>
        /// Wraps each matching from JamoMatching.getMatchings in a HangmanJamo and keeps their
        /// order, which decides the slots used above.
        /// </summary>
        internal List<HangmanJamo> splitHangulCharacter(char wholeCharacter)
        {
            List<HangmanJamo> res = new List<HangmanJamo>();

            List<JamoMatching> matchings = JamoMatching.getMatchings(wholeCharacter);

            foreach (JamoMatching matching in matchings)
            {
                res.Add(new HangmanJamo(matching));
            }

            return res;
        }


        /// <summary>
        /// Destroys this character's boxes and keeps the jamo list. Destroy takes effect at the end
        /// of the frame, so until then the old boxes are still children of the component.
        /// </summary>
        internal void remove()
        {
            foreach(GameObject go in jamoBoxes)
            {
                Destroy(go);
            }
        }

        /// <summary>
        /// Passes the key to every jamo group of this character.
        /// </summary>
        internal void checkJamo(char inputJamo)
        {
            foreach(HangmanJamo hj in jamoChunks)
            {
                hj.checkJamo(inputJamo);
            }
        }
        

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(originalCharacter + " - ");

            foreach (JamoChunk jc in jamoChunks)
            {
                sb.Append('\n').Append('\t').Append(jc.ToString());
            }

            return sb.ToString();
        }

    }

    /// <summary>
    /// Tracks whether each jamo of one matching has been typed. It holds one flag per entry in
    /// MatchingJamos, and all flags start false.
    /// </summary>
    private class HangmanJamo : JamoChunk
    {
        private List<bool> isChecked;

        internal HangmanJamo(JamoMatching matching) : base(matching)
        {
            isChecked = new List<bool>();

            for (int i = 0; i < matching.MatchingJamos.Length; i++)
            {
                isChecked.Add(false);
            }
        }

        /// <summary>
        /// Returns true once every flag is set. A matching with no jamo counts as finished
        /// immediately.
        /// </summary>
        internal bool isFinished()
        {
            foreach (bool check in isChecked)
            {
                if (!check)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Once the matching is finished, further keys are ignored. Otherwise every position
        /// holding the typed jamo is flagged, so a key that matches two entries marks both.
        /// </summary>
        internal void checkJamo(char inputJamo)
        {
            if(!isFinished())
            {
                int i = 0;

                foreach (char jamoChar in matching.MatchingJamos)
                {
                    if(jamoChar == inputJamo)
                    {
                        setChecked(i);
                    }

                    i++;
                }
            }
        }

        private void setChecked(int i)
        {
            isChecked[i] = true;
        }

    }

}
