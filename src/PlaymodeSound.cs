/*
 * Mutes or unmutes the attached source on demand; EngineStart plays the clip on every second call,
 * starting with the second, since engineSart begins true.
 */
using UnityEngine;

public class PlaymodeSound : MonoBehaviour {

	AudioSource audio;
	public AudioClip Sounds;
	bool engineSart=true;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	}
	public void SoundOnOF()
	{
			audio.mute = !audio.mute;
	}

	public void ButtonClickSound()
	{

	}
	public void EngineStart()
	{
		if (!engineSart) {
			audio.PlayOneShot (Sounds);
		}
		engineSart = !engineSart;
	}

}
