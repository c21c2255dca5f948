/*
 * Loads word pictures from Resources, mapping zero-based index n to asset n+1 in WordPictures.
 */
using UnityEngine;

public class WordImageLoaderScript : MonoBehaviour {

    private string PATH_WORD_PICTURES = "WordPictures/";

    public Sprite getSprite(int spriteIndex)
    {
        string relativePath = PATH_WORD_PICTURES + (spriteIndex + 1).ToString();
        return Resources.Load<Sprite>(relativePath);
    }
}
