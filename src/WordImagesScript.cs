/*
 * Replaces the sprite of this object's SpriteRenderer with the given word image.
 */
using UnityEngine;

public class WordImagesScript : MonoBehaviour {

    public void setImage(Sprite wordImage) {
        GetComponent<SpriteRenderer>().sprite = wordImage;
    }
}
