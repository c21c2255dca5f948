/*
 * One tracing dot. setWorking only shows or hides its sprite and sets the flag returned by
 * IsWorking. setActivation and deactivate switch the whole GameObject and its CircleCollider2D.
 * setCurrent enlarges the dot to 1.4 to mark the next target, and setNotCurrent restores scale 1.
 */
using UnityEngine;


public class WritingDotScript : MonoBehaviour {

    private bool isWorking = false;
    private int dotNumber;

    public bool IsWorking()
    {
        return isWorking;
    }

    public void setColor(Color colorInput)
    {
    }

    public void setWorking(bool isToWorkInput)
    {
        isWorking = isToWorkInput;

        GetComponent<SpriteRenderer>().enabled = isToWorkInput;
    }

    public void setCurrent()
    {
        transform.localScale = new Vector2(1.4f,1.4f);
    }

    public void setNotCurrent()
    {
      transform.localScale = new Vector2(1f, 1f);
    }

    public void setActivation(bool isToActive, int dotNumberInput)
    {
        this.dotNumber = dotNumberInput;
        setActivation(isToActive);
    }

    public void deactivate()
    {
        this.gameObject.SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
    }

    private void setActivation(bool isToActive)
    {
        this.gameObject.SetActive(isToActive);
        GetComponent<CircleCollider2D>().enabled = isToActive;
    }
}
