/*
 * Shows the first starNumber stars and hides the rest.
 */
using UnityEngine;

public class StarsHolderScript : MonoBehaviour {
    public GameObject[] stars;

    public void setStars(int starNumber) {
        for (int i = 0; i < stars.Length; i++) {
            if (i < starNumber) {
                stars [i].SetActive (true);
            } else {
                stars [i].SetActive (false);
            }
        }
        // With exactly two stars, every star moves 0.65 units right in its own space, and each
        // such call moves them again.
        if (starNumber == 2) {
            foreach (GameObject go in stars) {
                go.transform.Translate (0.65f, 0, 0);
            }
        }
    }
}
