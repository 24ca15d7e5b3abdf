/*
 * Delays scene changes by a frame count so the loading panel and activity indicator appear first.
 * Restart and GoToMain set a counter to 60, and Update lowers it one per frame. At 1 it unpauses
 * the race camera and loads "TruckSim" or "Gerag". Restart also calls Distroy on the camera and
 * BackButtonClick on the pause panel before reloading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSimple : MonoBehaviour {
	public GameObject  LoadingPanel,RcCamera,RCanvas;
	RCC_Camera RaceCamera;
	PosuePanel PauseMenu;
	int RestartCount,GameOverCount;
	void Update () {
		if(RestartCount > 1){
			RestartCount -= 1;
		}
		else if(RestartCount == 1){
			RaceCamera = RcCamera.GetComponent<RCC_Camera>();
			PauseMenu = RCanvas.GetComponent<PosuePanel>();
			RaceCamera.UnPauseScene();
			RaceCamera.Distroy();
			PauseMenu.BackButtonClick();
			SceneManager.LoadScene ("TruckSim");
        	Handheld.StopActivityIndicator();
		}

		if(GameOverCount > 1){
			GameOverCount -= 1;
		}
		else if(GameOverCount == 1){
			// The camera is looked up only when the load fires, not when the button is pressed.
			RaceCamera = RcCamera.GetComponent<RCC_Camera>();
			PauseMenu = RCanvas.GetComponent<PosuePanel>();
			RaceCamera.UnPauseScene();
			SceneManager.LoadScene ("Gerag");
        	Handheld.StopActivityIndicator();
		}
	}
	public void Restart(){
		RestartCount = 60;
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
	}
	public void GoToMain(){
		GameOverCount = 60;
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
	}
}
