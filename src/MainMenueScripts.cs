/*
 * Loops the menu music, muted when the saved main music flag is 1, and shows whichever of the two
 * Buton entries that flag indexes. MusicOnOf flips the mute, swaps the visible button and toggles
 * the saved flag.
 */
using UnityEngine;

public class MainMenueScripts : MonoBehaviour {

	AudioSource audio;
	public AudioClip[] Sounds= new AudioClip[2];
	public GameObject[] Buton=new GameObject[2];

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		audio.loop = true;
		Play ();

		if(PlayerPrefManager.GetMainOnOffMusic()==1)
		{
			audio.mute = true;
		}

		Buton [PlayerPrefManager.GetMainOnOffMusic ()].SetActive (true);
	}



	void Play()
	{
		audio.clip = Sounds [1];
		audio.Play ();
		audio.loop = true;

	}

	public void MusicOnOf()
	{
		audio.mute = !audio.mute;

		// The old flag hides its button before SetMainOnOffMusic changes it, and the new value
		// then picks the button to show; a flag outside Buton's range throws.
		Buton [PlayerPrefManager.GetMainOnOffMusic ()].SetActive (false);

		PlayerPrefManager.SetMainOnOffMusic ();

		Buton [PlayerPrefManager.GetMainOnOffMusic ()].SetActive (true);



	}


	public void ButtonClickSound()
	{
		if (PlayerPrefManager.GetMainOnOffMusic() == 0) {
			audio.PlayOneShot (Sounds [0]);
		}

	}

//set On Off Hornsound
	public void GameplayMusicOnOFf()
	{

		PlayerPrefManager.SetOnOffMusic ();
	}

}
