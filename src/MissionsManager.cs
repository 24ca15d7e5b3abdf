 /*
  * Sets up the race scene and drives checkpoint order. Awake picks the active AI group by mode,
  * shows the opponents for that mode or stage, starts the engines of controllable cars after 3.5
  * seconds, and runs a 3-2-1-Go countdown with sounds. Mission1 moves the one active checkpoint
  * along MissionCheckPoints. ResetCar freezes the "Car"-tagged car and crouches the "People"
  * objects for five seconds.
  */
 using UnityEngine;
 using UnityEngine.UI;
 using UnityEngine.SceneManagement;
 using System.Collections;

public class MissionsManager : MonoBehaviour {
	public GameObject[] MissionCheckPoints;

	GameObject[] PickPeople;
	int index,selectedMission;
	public GameObject[] Aicars, AiTCars, TAicars;
	public Text WaitCounter;
	public AudioSource _audio;
	/// <summary>
	/// Played in order for "3", "2", "1" and "Go".
	/// </summary>
	public AudioClip[] _Counting = new AudioClip[4];
	AnimatorCont AnimC;
	RCC_CarControllerV3 carController;
	RCC_CarControllerV3[] carControllers;

	void Awake () {
		// Mode 0 uses AiTCars[0]; modes 1 and 2 use AiTCars[1].
		if (PlayerPrefManager.GetMode() == 0) {
			AiTCars [0].SetActive (true);
			AiTCars [1].SetActive (false);
		} else if( PlayerPrefManager.GetMode() == 1){
			AiTCars [0].SetActive (false);
			AiTCars [1].SetActive (true);
		}else if (PlayerPrefManager.GetMode() == 2) {
			AiTCars [0].SetActive (false);
			AiTCars [1].SetActive (true);
		}
		_audio = GetComponent<AudioSource> ();
		OppCarDisplay ();
		StartCoroutine (StartCars ());
		StartCoroutine (ShowCounter ());
	}
	public void ResetCar(){
		
		carController = GameObject.FindGameObjectWithTag ("Car").GetComponent<RCC_CarControllerV3>();
		// The same call runs again in StartCarAgaing after the wait.
		carController.KillOrStartEngine();
		GameObject.FindGameObjectWithTag ("Car").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		// Kept in a field so StartCarAgaing ends the crouch on these same objects. A second
		// ResetCar within five seconds replaces the array and starts another coroutine.
		PickPeople = GameObject.FindGameObjectsWithTag ("People");
		for (int i = 0; i < PickPeople.Length;i++){
			AnimC = PickPeople[i].GetComponent<AnimatorCont> ();
			AnimC.StartCrouch();
		}
		StartCoroutine(StartCarAgaing ());
	}
	IEnumerator StartCarAgaing(){
		yield return new WaitForSeconds(5);
		// Sets constraints to None, which also drops any constraints the body had before the
		// freeze.
		GameObject.FindGameObjectWithTag ("Car").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		carController = GameObject.FindGameObjectWithTag ("Car").GetComponent<RCC_CarControllerV3>();
		carController.KillOrStartEngine();
		for (int i = 0; i < PickPeople.Length;i++){
			AnimC = PickPeople[i].GetComponent<AnimatorCont> ();
			AnimC.Endcrouch();
		}
	}
	void OppCarDisplay(){
		if (PlayerPrefManager.GetMode () == 0) {
			// showAiCars hides Aicars from this index through 5; for example, 3 opponents leave
			// Aicars 0 to 2 active.
			int opps = PlayerPrefManager.GetOpp ();
			showAiCars (opps);
		} else {
			ShowAiCarsOfStage ();
		}
	}
	void ShowAiCarsOfStage(){
		if (PlayerPrefManager.GetSelectedStage () == 0) {
			// Stage 0 shows TAicars 0 to 4, while stage 3 shows only the first group's car.
			for(int i = 0; i < 5; i++){
				TAicars [i].SetActive (true);
			}

		} else if (PlayerPrefManager.GetSelectedStage () == 1) {
			Show2nd3rdStage ();
		} else if (PlayerPrefManager.GetSelectedStage () == 2) {
			Show2nd3rdStage ();
		}else if(PlayerPrefManager.GetSelectedStage () == 3) {
			TAicars [PlayerPrefManager.Get1stCarGroup ()].SetActive (true);
		}
	}
	void Show2nd3rdStage(){
		// Car group ids index TAicars directly, as they index Cflags in KnockoutHandler.
		TAicars [PlayerPrefManager.Get1stCarGroup ()].SetActive (true);
		TAicars [PlayerPrefManager.Get2ndCarGroup ()].SetActive (true);
		TAicars [PlayerPrefManager.Get3rdCarGroup ()].SetActive (true);
	}
	void showAiCars(int index){
		for (int i = index; i < 6; i++) {
			Aicars [i].SetActive (false);
		}
	}
	IEnumerator ShowCounter(){
		// Both coroutines start in Awake: "3" shows at 4 s, "2" at 5 s, "1" at 6 s and "Go" at 7
		// s, cleared at 7.2 s, while StartCars fires at 3.5 s.
		yield return new WaitForSeconds(4);
		WaitCounter.text = "3";
		_audio.PlayOneShot(_Counting[0]);
		yield return new WaitForSeconds(1);
		_audio.PlayOneShot(_Counting[1]);
		WaitCounter.text = "2";
		yield return new WaitForSeconds(1);
		_audio.PlayOneShot(_Counting[2]);
		WaitCounter.text = "1";
		yield return new WaitForSeconds(1);
		_audio.PlayOneShot(_Counting[3]);
		WaitCounter.text = "Go";
		yield return new WaitForSeconds(.2f);
		WaitCounter.text = "";
	}
	IEnumerator StartCars(){
		yield return new WaitForSeconds(3.5f);
		EngineOnOff ();
	}
	public void NextJobBtnClick(){
	}
	void EngineOnOff(){
		carControllers = FindObjectsOfType<RCC_CarControllerV3>();
		for (int i = 0; i < carControllers.Length; i++) {
			// Only cars with canControl set are switched.
			if (carControllers[i].canControl)
				carControllers[i].KillOrStartEngine();
		}
	}
	public void Mission1(){		
		// Hides the current checkpoint and shows the next, wrapping after the last; with 4
		// checkpoints, index 3 goes to 0.
		MissionCheckPoints [index].SetActive (false);
		index += 1;
		if (index == MissionCheckPoints.Length) {
			index = 0;
		}
		MissionCheckPoints [index].SetActive (true);
	}
}
