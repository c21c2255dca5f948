/*
 * Press handler that sends onPlayAudioClicked to the assigned object; a missing receiver is not an
 * error.
 */
using UnityEngine;

public class PlayAudioButtonScript : TextNonDirectionPressButton {
    const string PLAY_AUDIO = "onPlayAudioClicked";

    public GameObject mainObject;

    protected override void onButtonPressed()
    {
        mainObject.SendMessage(PLAY_AUDIO, SendMessageOptions.DontRequireReceiver);
    }
}
