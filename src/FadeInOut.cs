/*
 * Runs the title screen. On Start, the fade panel fades to transparent white over fadeTime and the
 * loading image hides after 2.1 seconds, while Update blinks the tap-to-start object with a frame
 * counter. GameStartBtnClick shows the garage and main screens, and FadePanel plays a second fade
 * on FadeObj and hides it after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class FadeInOut : MonoBehaviour {
	public Image fadePanel;
	public GameObject FadeObj;
	Image FadeImg;
	bool onOff=true;
	Color colorToFadeTo;
	public float fadeTime = 3;
	public GameObject LoadingScreenI,garageScreen,mainScreen,tapetoStartOnoff,Fademanager;
	bool On=true;
	int count;
	bool off;
	void Start () {
		StartCoroutine (LoadingScreenOff ());
		fadeInOutCon ();
	}
	IEnumerator LoadingScreenOff(){
		yield return new WaitForSeconds(2.1f);
		LoadingScreenI.SetActive (false);
	}
	void fadeInOutCon(){
		colorToFadeTo = new Color (1, 1, 1, 0);
		fadePanel.CrossFadeColor (colorToFadeTo, fadeTime, true, true);
	}
	void onTap(){
		// Below 30 the prompt shows and above 30 it hides; On and off make each switch happen once
		// per phase. At 61 the count resets, so one blink lasts about 61 frames, about one second
		// at 60 fps.
		if (count < 30) {
			if (On) {
				On = false;
				off = true;
				tapetoStartOnoff.SetActive (true);
			}
		} else if (count > 30 && off) {
			On = true;
			off = false;
			tapetoStartOnoff.SetActive (false);
		}
		if (count > 60) {
			count = 0;
		}
			count += 1;
	}
	void Update(){
		onTap ();
	}
	public void GameStartBtnClick(){
		garageScreen.SetActive (true);
		mainScreen.SetActive (true);
		Fademanager.SetActive (false);
	}
	public void FadePanel(){
		FadeObj.SetActive (true);
		FadeImg = FadeObj.GetComponent<Image> ();
		StartCoroutine (FadeSetactiveFalse ());
		colorToFadeTo = new Color (10, 10, 10, 0);
		FadeImg.CrossFadeColor (colorToFadeTo, fadeTime, true, true);

	}
	IEnumerator FadeSetactiveFalse(){
		// Matches the default fadeTime of 3; a longer fadeTime would be cut off by this hide.
		yield return new WaitForSeconds(3);
		FadeObj.SetActive (false);
	}
}
