/*
 * Word button that carries Korean, pronunciation, English and jamo strings. A press hands the
 * button itself to the main object's "onWordClicked" handler.
 */
using UnityEngine;

public class KpopWordButtonScript : TextNonDirectionPressButton {

    public GameObject mainObject;
    public string kor;
    public string pronun;
    public string eng;
    public string jamo;

    /// <summary>
    /// Stays -1 unless it is set in the inspector.
    /// </summary>
    public int image = -1;
	
    protected override void onButtonPressed()
    {
        Debug.Log("AAAKJ:OIJ");
        mainObject.SendMessage("onWordClicked", this, SendMessageOptions.DontRequireReceiver);
    }
}
