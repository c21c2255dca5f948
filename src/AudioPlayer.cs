/*
 * Loads every AudioClip found under a Resources folder path once, at construction, and plays one
 * of them by its index at the world origin.
 */
using UnityEngine;

public class AudioPlayer
{
	AudioClip[] audioVoice;
	readonly Vector2 CENTER_OF_SOUND = new Vector2(0,0);

	public AudioPlayer(string path)
	{
		initAudios(path);
	}

	private void initAudios(string path)
	{
		this.audioVoice = Resources.LoadAll <AudioClip>(path);
	}
	
	public void playAudio(int numberOfAudio)
	{
		AudioSource.PlayClipAtPoint(audioVoice[numberOfAudio], CENTER_OF_SOUND);
	}
}
