/*
 * Loops the second clip at start, muted when the saved SoundMain value is 1. Clicks play the first
 * clip only when that value is 0, and the back button loads the main menu after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GerageSound : MonoBehaviour {

	AudioSource audio;
	public AudioClip[] Sounds= new AudioClip[2];

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		audio.loop = true;
		Play ();

		if(PlayerPrefs.GetInt("SoundMain")==1)
		{
			audio.mute = true;
		}
	}



	void Play()
	{
		audio.clip = Sounds [1];
		audio.Play ();
		audio.loop = true;

	}

	public void ButtonClickSound()
	{
		if (PlayerPrefs.GetInt("SoundMain") == 0) {
			audio.PlayOneShot (Sounds [0]);
		}
			
	}




	public void AudioMute()
	{
		audio.mute = true;
	}

	public void BackButtonClick()
	{
		if (PlayerPrefs.GetInt("SoundMain") == 0) {
			audio.PlayOneShot (Sounds [0]);
		}
		StartCoroutine (WaitForSec ());
	}

	/// <summary>
	/// The one-second wait lets the click started just before it play before the scene changes.
	/// </summary>
	IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds (1f);



		SceneManager.LoadScene ("MainMenu");
	}
}
