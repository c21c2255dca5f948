/*
 * Keeps a list of study voice clips loaded from Resources and plays one by list position through
 * the assigned audio source.
 */
using System.Collections.Generic;
using UnityEngine;

public class StudyAudioPlayer : MonoBehaviour {
    private const string FOLDER_STUDIES = "Audio/Studies/";

    private List<AudioClip> audioVoices;
    public AudioSource audioSource;

    public void addAudio(int audioNumberInput) {
        if(this.audioVoices==null) {
            audioVoices = new List<AudioClip>();
        }
        // Input 0 loads Audio/Studies/1, so clip names run one ahead of the input number.
        this.audioVoices.Add(Resources.Load<AudioClip>(FOLDER_STUDIES + (audioNumberInput + 1)));
    }

    public void playAudio(int numberOfAudio) {
        // The index is the clip's position in order of addAudio calls.
        if(this.audioVoices[numberOfAudio] != null) {
            audioSource.PlayOneShot(this.audioVoices[numberOfAudio]);
        }
    }
}
