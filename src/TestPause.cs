using UnityEngine;
using System.Collections;

public class TestPause : MonoBehaviour {

	public void Pause(bool Paused)
	{
		
		if (Paused) {
			
			// The freeze comes one second late. WaitForSeconds runs on scaled time, which is still
			// 1 during the wait.
			StartCoroutine (WaitForSec ());
		} else {
			// A freeze still pending from a pause less than a second ago must not come after this.
			StopAllCoroutines ();
			Time.timeScale = 1f;
		}
	}


	IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;
	}
}
