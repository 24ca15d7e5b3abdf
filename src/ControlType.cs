/*
 * Cycles a saved control scheme 0 to 2, stored under "ControlType", and shows the matching button
 * in ControlButton. NextControl and Privious wrap at the ends; changeControl then calls the setter
 * for the new value, which writes the key again and toggles all three buttons.
 */
using UnityEngine;

public class ControlType : MonoBehaviour {
	public GameObject Panel;
	public GameObject[] ControlButton= new GameObject[3];
	int unlock;
	public void NextControl()
	{	unlock+= 1;
		// unlock counts NextControl presses since the last Start, Privious or BackToMain. Only the
		// exact 30th press calls RemainingCash(1000), so later presses do not repeat it.
		if (unlock == 30) { 
			PlayerPrefManager.RemainingCash(1000);
		}
		// Wraps 2 back to 0; Privious wraps 0 up to 2.
		if(PlayerPrefs.GetInt ("ControlType")==2){
			PlayerPrefs.SetInt ("ControlType", 0);
		}
		else
			PlayerPrefs.SetInt ("ControlType", PlayerPrefs.GetInt ("ControlType") + 1);
		changeControl(); 
	}
	public void Privious()
	{
		unlock = 0;
		if(PlayerPrefs.GetInt ("ControlType")==0){
			PlayerPrefs.SetInt ("ControlType", 2);
		}
		else
			PlayerPrefs.SetInt ("ControlType", PlayerPrefs.GetInt ("ControlType") - 1);
		changeControl(); 
	}
	void changeControl(){
		if (PlayerPrefs.GetInt ("ControlType") == 0) {
			UIcontrol ();
		} else if (PlayerPrefs.GetInt ("ControlType") == 1) {
			AccelrometerControl ();
		} else if (PlayerPrefs.GetInt ("ControlType") == 2) {
			SteeringControl ();
		}
	}
	void Start () {
		unlock = 0;
		// Start only turns on the saved button; the other buttons keep their scene state.
		if (PlayerPrefs.GetInt ("ControlType") == 0) {
			ControlButton [0].SetActive (true);
		} else if (PlayerPrefs.GetInt ("ControlType") == 1) {
			ControlButton [1].SetActive (true);
		} else if (PlayerPrefs.GetInt ("ControlType") == 2) {
			ControlButton [2].SetActive (true);
		}
	}

	public void UIcontrol()
	{
		PlayerPrefs.SetInt ("ControlType", 0);
		ControlButton [0].SetActive (true);
		ControlButton [1].SetActive (false);
		ControlButton [2].SetActive (false);
	}
	public void AccelrometerControl()
	{
		PlayerPrefs.SetInt ("ControlType", 1);
		ControlButton [1].SetActive (true);
		ControlButton [0].SetActive (false);
		ControlButton [2].SetActive (false);
	}
	public void SteeringControl()
	{
		PlayerPrefs.SetInt ("ControlType", 2);
		ControlButton [2].SetActive (true);
		ControlButton [1].SetActive (false);
		ControlButton [0].SetActive (false);
	}
	public void BackToMain(){
		unlock = 0;
		Panel.SetActive (false);
	}
	public void ShowSettingPanel(){
		Panel.SetActive (true);
	}
}
