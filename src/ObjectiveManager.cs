/*
 * Handles the game mode menus: panels and selector highlights indexed 0 to 2, a free-mode play
 * button that charges an entry fee by selected mission, and tournament starts. StartGame advances
 * UiNavigator, then calls LoadingScreen.Func, which loads the race scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ObjectiveManager : MonoBehaviour {
	public GameObject[] GameModePanels = new GameObject[3];
	public GameObject[] ModeSeletionSelector = new GameObject[3];
	public GameObject ShowWarningP;
	int  CurrentScreen;
	void Start () {
		ShowSelector (PlayerPrefManager.GetMode ());
	}
	public void FTKBtnClick(int i){
			ShowSelector (i);
			GameModePanels [i].SetActive (true);
	}
	public void FTKBackBtnClick(){
		for (int i = 0; i < 3; i++) {
			GameModePanels [i].SetActive (false);
		}
	}
	void ShowSelector(int index){
		for (int i = 0; i < 3; i++) {
			ModeSeletionSelector [i].SetActive (false);
		}
		ModeSeletionSelector [index].SetActive (true);
	}
	public void PlayBtnClicked () {
		// Mode 0 is saved before the fee check, so it stays set even when the warning shows.
		PlayerPrefManager.SetMode (0);
		int cash = PlayerPrefManager.GetCurrentCash ();
		int m = PlayerPrefManager.GetSelectedMission(); 
		// Missions 0 and 4 are free; 1 costs 300, 2 costs 900 and 3 costs 1200. Cash must be
		// strictly greater than the fee, so exactly 300 for mission 1 shows the warning, and any
		// other mission value does nothing.
		if (m == 0 || m == 4) {
			StartGame ();
		} else if (m == 1) {
			if (cash > 300) {
				cash = cash - 300;
				PlayerPrefManager.RemainingCash(cash);
				StartGame();
			} else {
				StartCoroutine (ShowWarning());
			}
		}else if(m == 2){
			if (cash > 900) {
				cash = cash - 900;
				PlayerPrefManager.RemainingCash (cash);
				StartGame ();
			} else {
				StartCoroutine (ShowWarning());
			}
		} else if (m == 3) {
			if (cash > 1200) {
				cash = cash - 1200;
				PlayerPrefManager.RemainingCash (cash);
				StartGame ();
			} else {
				StartCoroutine (ShowWarning());
			}
		}

	}
	public void TournamentSelection(int n){
		// Tournaments always start at stage 0; n becomes the mode that CoinCollector and
		// MissionsManager read in the race scene.
		PlayerPrefManager.SetSelectedStage (0);
		PlayerPrefManager.SetMode (n);
			StartGame ();
	}
	IEnumerator ShowWarning(){
		ShowWarningP.SetActive (true);
		yield return new WaitForSeconds(1);
		ShowWarningP.SetActive (false);
	}
	public void StartGame (){
		// Both components must sit on this same GameObject.
		UiNavigator transitionUi = GetComponent<UiNavigator> ();
		LoadingScreen loadingScreen = GetComponent<LoadingScreen> ();
		transitionUi.NextScreen ();
		loadingScreen.Func ();
	}
}
