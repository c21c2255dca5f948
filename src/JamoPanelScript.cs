/*
 * Acts as a drop target for one jamo slot of a syllable. setAnswer arms the panel with the
 * expected character. checkContainJamo classifies a dragged jamo as correct, wrong or outside, and
 * keeps the jamo only when it is correct. setFinished marks the slot solved; reset then returns
 * and re-enables that jamo and disarms the panel. Unarmed panels count as finished.
 */
using UnityEngine;

public class JamoPanelScript : TextBox
{
    /// <summary>
    /// Result codes of checkContainJamo; the scene merges them with its own -1 marker, so they must
    /// stay distinct from each other and from -1.
    /// </summary>
    public const int JAMO_CONTAINED_CORRECT = 0;
    public const int JAMO_CONTAINED_WRONG = 1;
    public const int JAMO_NOT_CONTAINED = 2;
    public const int JAMO_NOT_ACTIVE = 3;

    private bool isActive = false;
    private bool isFinished = false;
    private char answerCharacter;
    private DraggableJamoScript jamo;

    public char AnswerCharacter
    {
        get
        {
            return answerCharacter;
        }

    }

    public void setAnswer(WordScene1Main mainSceneInput, char characterInput)
    {
        answerCharacter = characterInput;

        isActive = true;
        isFinished = false;
    }


    public int checkContainJamo(DraggableJamoScript jamoInput)
    {
        if (isActive == true)
        {
            // The dragged jamo's collider bounds and its current character are tested together;
            // only a correct result stores the jamo for reset.
            int result = checkContain(jamoInput.GetComponent<BoxCollider2D>().bounds, jamoInput.getCurrentJamo());
            if (result == JAMO_CONTAINED_CORRECT)
            {
                jamo = jamoInput;
            }
            return result;
        }
        else
        {
            return JAMO_NOT_ACTIVE;
        }
    }

    private int checkContain(Bounds boundsInput, char sungInput)
    {
        Debug.Log("checkBounds: "+checkBounds(boundsInput));
        Debug.Log("checkCOntaining: " + checkCharacter(sungInput));
        if (checkBounds(boundsInput) == true)
        {
            if(checkCharacter(sungInput) == true)
            {
                return JAMO_CONTAINED_CORRECT;
            }
            else
            {
                return JAMO_CONTAINED_WRONG;
            }
        }
        else
        {
            return JAMO_NOT_CONTAINED;
        }
    }

    public void setFinished()
    {
        isFinished = true;
    }

    private bool checkBounds(Bounds bounds)
    {
        BoxCollider2D myBoxCollider = GetComponent<BoxCollider2D>();
        Debug.Log(myBoxCollider.bounds.min+ " "+bounds.min+" "+bounds.max+" " +myBoxCollider.bounds.max);
          // Both the min and max corners must lie inside the panel's collider, so the whole box
          // has to fit; a jamo that only overlaps the edge counts as not contained.
          if (myBoxCollider.bounds.Contains(bounds.min))
            if(myBoxCollider.bounds.Contains(bounds.max))
                return true;
        return false;
    }

    private bool checkCharacter(char sungInput)
    {
        if (answerCharacter == sungInput)
        {
            return true;
        }
        else {
            return false;
        }
    }

    public void reset()
    {
        if (isFinished == true)
        {
            isFinished = false;
            isActive = false;
            jamo.goBack();
            jamo.setDraggable(true);
            jamo = null;
        }
    }

    public bool isPanelFinished()
    {
        // Treating an unarmed panel as finished keeps slots that setAnswer did not arm from
        // holding up the scene's all-correct check.
        if (isFinished == true || isActive == false)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
