/*
 * Loops the background music clip at start only when the gameplay music setting is 0; GamePoused
 * flips its mute.
 */
using UnityEngine;

public class HornSound : MonoBehaviour {

	AudioSource _audio;
	public AudioClip BackgroundMusic;
	void Start()
	{
		_audio = GetComponent<AudioSource>();

		if(PlayerPrefManager.GetOnOffMusic()==0)
			PlayMusic();


	}

	public void GamePoused()
	{
		if(_audio)
		{
			_audio.mute = !_audio.mute;
		}
	}

	void PlayMusic()
	{
		_audio.loop = true;
		_audio.clip = BackgroundMusic;
		_audio.Play ();
	}
}
