/*
 * Shows a word card that starts hidden, is filled with a word's Korean text, pronunciation,
 * English text, jamo text and picture, and is then made visible. setContents is the entry point,
 * and onWordClicked feeds it the fields of a clicked word button.
 */
using UnityEngine;

public class KpopPopUpScript : MainScript
{

    /// <summary>
    /// Child indices of the card's transform. The children must stay in this order, because
    /// setContents finds each one by position.
    /// </summary>
    private const int CHILD_KOR = 0;
    private const int CHILD_PRONUNCIATION = 1;
    private const int CHILD_ENGLISH = 2;
    private const int CHILD_JAMO = 3;
    private const int CHILD_IMAGE = 4;

    public Sprite[] sprites;

    public Sprite noImage;

    override
        protected void init()
    {
        erase();
        // Each text mesh gets the card sprite's sorting layer and an order two higher, so the text
        // draws on top of the card.
        foreach (MeshRenderer mr in GetComponentsInChildren<MeshRenderer>())
        {
            mr.sortingLayerID = GetComponent<SpriteRenderer>().sortingLayerID;
            mr.sortingOrder = GetComponent<SpriteRenderer>().sortingOrder + 2;
        }
    }

    public void erase()
    {
        // GetComponentsInChildren also returns this object's own renderer, so the card background
        // is hidden together with its texts and picture.
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = false;
        }
    }

    public void draw()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = true;
        }
    }

    public void setContents(string korean, string pronunciation, string english, string jamo, int imageNumber)
    {
        // An imageNumber of -1 shows noImage. Any other value indexes sprites, so 3 shows
        // sprites[3].
        if (imageNumber != -1)
        {
            transform.GetChild(CHILD_IMAGE).GetComponent<SpriteRenderer>().sprite = sprites[imageNumber];
        }
        else
        {
            transform.GetChild(CHILD_IMAGE).GetComponent<SpriteRenderer>().sprite = noImage;
        }
        
        transform.GetChild(CHILD_KOR).GetComponent<TextMesh>().text = korean;
        transform.GetChild(CHILD_PRONUNCIATION).GetComponent<TextMesh>().text = pronunciation;
        transform.GetChild(CHILD_ENGLISH).GetComponent<TextMesh>().text = english;
        transform.GetChild(CHILD_JAMO).GetComponent<TextMesh>().text = jamo;
        draw();
    }

    private void onWordClicked(KpopWordButtonScript word)
    {
        setContents(word.kor, word.pronun, word.eng, word.jamo, word.image);
    }
}
