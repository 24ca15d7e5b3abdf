/*
 * Shows an ad, hides the free-cash panel, and after a three-second loading display with the device
 * activity indicator loads the "TruckSim" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreen : MonoBehaviour {
	public GameObject  LoadingPanel, FreeCashPanel;

	public void Func () {
		AdsManager.Instance.ShowAdwithSequence();
		FreeCashPanel.SetActive (false);
		StartCoroutine (WaitForSec ());
	}
	IEnumerator WaitForSec()
    {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        LoadingPanel.SetActive(true);
		yield return new WaitForSeconds(3);
		// LoadScene finishes on a later frame, so the indicator stop below still runs in this
		// coroutine.
		SceneManager.LoadScene ("TruckSim");
        Handheld.StopActivityIndicator();
    }
	public void Showad(){
		AdsManager.Instance.ShowAdwithSequence();
	}
}
