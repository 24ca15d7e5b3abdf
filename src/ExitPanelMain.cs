/*
 * Toggles an exit confirmation panel. ExitPanelCall sets the panel to the opposite of
 * EscapeButtonClick and then flips the flag, so after each call the flag equals the panel's
 * visibility. The Yes button quits the application.
 */
using UnityEngine;

public class ExitPanelMain : MonoBehaviour {
	public GameObject ExitPanel;
	bool EscapeButtonClick=true;
	public void ExitPanelCall()
	{	ExitPanel.SetActive (!EscapeButtonClick);
		EscapeButtonClick = !EscapeButtonClick;
	}
	public void ExitpanelOnOff(){
		EscapeButtonClick = !EscapeButtonClick;
	}
	public void NoButtonClick()
	{	ExitPanelCall();
	}
	public void YesButtonClick(){
		Application.Quit();
	}
	void Update () {
		if (!EscapeButtonClick) {
			// GetKey is true on every frame the key is held. The first call sets the flag, so
			// later frames skip this branch.
			if (Input.GetKey (KeyCode.Escape)) {
				ExitPanelCall ();
			}
		}
	}
}
