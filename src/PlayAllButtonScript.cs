/*
 * Toggle button that switches between play-all and pause states, swapping its sprite and child
 * label, then sends onPlayAllClicked to the main object.
 */
using UnityEngine;

public class PlayAllButtonScript : TextNonDirectionPressButton
{
    const string PLAY_ALL = "onPlayAllClicked";

    public Sprite playAllIcon;
    public Sprite pauseIcon;

    bool isPlayingAll;

    /// <summary>
    /// Set only through init; a press before init throws when SendMessage is called on null.
    /// </summary>
    GameObject mainObject;

    public void init(GameObject mainObjectInput)
    {
        mainObject = mainObjectInput;
    }

    protected override void onButtonPressed()
    {
        // The state flips before the message is sent, so a receiver calling isPlaying sees the new
        // state.
        if (isPlaying())
        {
            setPaused();
        }
        else
        {
            setPlaying();
        }
        mainObject.SendMessage(PLAY_ALL, SendMessageOptions.DontRequireReceiver);
    }

    public bool isPlaying()
    {
        return isPlayingAll;
    }

    public void setPaused()
    {
        isPlayingAll = false;
        GetComponent<SpriteRenderer>().sprite = playAllIcon;
        GetComponentInChildren<TextMesh>().text = "Play All";
    }

    public void setPlaying()
    {
        isPlayingAll = true;
        GetComponent<SpriteRenderer>().sprite = pauseIcon;
        GetComponentInChildren<TextMesh>().text = "Pause";
    }
}
