/*
 * Tracks the player car through a race. Awake sets the lap count, the opponent count and the
 * starting name order in Carsname from the saved mode and stage. Update moves the player along the
 * waypoint container and reorders Carsname and AiCarsPositionD through CarsPositioning. Trigger
 * hits drive checkpoints, laps and losing. Finish times fill OppTimer in finishing order, from
 * WinnCarsPos calls or from the player's last lap; RaceOver then freezes the car and reports the
 * player's Carsname index plus one to ScoreUpdater. Once rewardCash is set, trigger handling and
 * waypoint tracking both stop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;

public class CoinCollector : MonoBehaviour {
	private ScoreUpdater scoreU;
	public GameObject OtherObject;
	private string PlayerName;
	private int Laps, opp;
	private bool rewardCash, GameOver;
	private RCC_AIWaypointsContainer waypointsContainer;	
	public int totalWaypointPassed = 0, currentWaypoint = 0, nextWaypointPassRadius = 40;

	//PlayerPosition Investigate
	private int CarsP;
	/// <summary>
	/// Runs parallel to Carsname: entry i is the waypoint count of the car shown at position i.
	/// Loops index it up to opp inclusive, so opp+1 entries are in use.
	/// </summary>
	private int[] AiCarsPositionD = new int[7];
	private string[] Carsname=new string[10];
	/// <summary>
	/// Finish times indexed by finishing order; the next free slot is CarsP.
	/// </summary>
	private float[] OppTimer = new float[7];
	private float Timer;

	//Misson
	GameObject []ParkingModel;
	GameObject Mis;
	MissionsManager MisMan;
	void Awake () {
		waypointsContainer = FindObjectOfType (typeof(RCC_AIWaypointsContainer)) as RCC_AIWaypointsContainer;
		OtherObject = GameObject.FindGameObjectWithTag ("Canvas");
		scoreU = OtherObject.GetComponent<ScoreUpdater> ();

		Mis = GameObject.FindGameObjectWithTag ("LM");
		MisMan = Mis.GetComponent<MissionsManager> ();
		// Mode 0 reads laps and opponents from prefs. Modes 1 and 2 fix both per stage and write
		// them back to prefs.
		if (PlayerPrefManager.GetMode() == 0) {
			ResetGame ();
		} else if (PlayerPrefManager.GetMode() == 1) {
			if (PlayerPrefManager.GetSelectedStage () == 0) {
				Laps = 2;
				opp = 5;

				PlayerPrefManager.SetCurrentLap (Laps);
				PlayerPrefManager.SetOpp (opp);
				// Slot 1 is the player's slot; PlayerCar overwrites it afterwards with the
				// player's country name plus " (P)".
				Carsname [0] = "Japan";
				Carsname [2] = "USA";
				Carsname [1] = "Pakistan";
				Carsname [3] = "Brazil";
				Carsname [4] = "South Africa";
				Carsname [5] = "Germany";
			}else if (PlayerPrefManager.GetSelectedStage () == 1) {
				// Stages 1 and 2 use 2 laps and 3 opponents, named from the three stored car
				// groups.
				RestGameT (2, 3);
			} else if (PlayerPrefManager.GetSelectedStage () == 2) {
				RestGameT (2, 3);
			}else if(PlayerPrefManager.GetSelectedStage () == 3) {
				Laps = 2;
				opp = 1;
				PlayerPrefManager.SetCurrentLap (Laps);
				PlayerPrefManager.SetOpp (opp);
				Carsname [0] = PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
				Carsname [1] = "Pakistan";
			}
			PlayerCar ();
		}else if (PlayerPrefManager.GetMode() == 2) {
			if (PlayerPrefManager.GetSelectedStage () == 0) {
				Laps = 1;
				opp = 5;
				PlayerPrefManager.SetCurrentLap (Laps);
				PlayerPrefManager.SetOpp (opp);
				Carsname [0] = "Japan";
				Carsname [2] = "USA";
				Carsname [1] = "Pakistan";
				Carsname [3] = "Brazil";
				Carsname [4] = "South Africa";
				Carsname [5] = "Germany";
			}else if (PlayerPrefManager.GetSelectedStage () == 1) {
				RestGameT (2, 3);
			}
			PlayerCar ();
		}
	}
	void Start () {
		
	}
	/// <summary>
	/// The parameters shadow the fields, hence the this. prefix. Slots 0, 2 and 3 come from the
	/// stored car groups, and slot 1 is left for the player.
	/// </summary>
	void RestGameT(int Laps , int opp){
		this.Laps = Laps;
		this.opp = opp;
		PlayerPrefManager.SetCurrentLap (Laps);
		PlayerPrefManager.SetOpp (opp);
		Carsname [0] = PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		Carsname [2] = PlayerPrefManager.GetCarsname(PlayerPrefManager.Get2ndCarGroup());
		Carsname [1] = "Pakistan";
		Carsname [3] = PlayerPrefManager.GetCarsname(PlayerPrefManager.Get3rdCarGroup());
	}
	void ResetGame(){

		Laps = PlayerPrefManager.GetCurrentLap ();
		opp = PlayerPrefManager.GetOpp ();
		Carsname [0] = "Australia";
		Carsname [1] = "Pak";
		Carsname [2] = "Rusia";
		Carsname [3] = "South Africa";
		Carsname [4] = "USA";
		Carsname [5] = "England";
		Carsname [6] = "Japan";
		Carsname [7] = "Germany";
		Carsname [8] = "China";
		Carsname [9] = "Brazil";
		PlayerCar ();
		// Clears indices 0 to opp inclusive, covering the player and every opponent; for example,
		// opp 5 clears indices 0 to 5.
		for (int i = 0; i <= opp; i++) {
			OppTimer[i] = 0;
			AiCarsPositionD[i] = 0;
		}
	}
	void PlayerCar() {
		// CarsPositioning and GameWinn find the player by exact string equality with this value,
		// so PlayerName must match the Carsname entry.
		Carsname [1] = PlayerPrefManager.GetCarsname (PlayerPrefManager.Getcountry())+" (P)";
		PlayerName = Carsname [1];
		Debug.Log (PlayerName);
	}
	void OnTriggerEnter (Collider other){
		if (!rewardCash) {
			if (other.gameObject.tag == "Destination") {
				scoreU.CheckPointHit ();
				MisMan.Mission1();
			} else if (other.gameObject.tag == "FDestination") {
				scoreU.LapComplete ();
				count += 1;
				scoreU.CurrntStops ();
				// On the final FDestination the player's time goes into the next finish slot. For
				// example, if two cars have already finished (CarsP is 2), the player's time lands
				// in slot 2.
				if (Laps == count) {
					OppTimer[CarsP] = Timer;
					StartCoroutine (RaceOver ());
				} else {
					MisMan.Mission1 ();
				}
			} else if (other.gameObject.tag == "Daba") {
				Destroy (other.gameObject);
				MisMan.ResetCar ();
			} else if (other.gameObject.tag == "Ground") {
				Destroy (other.gameObject);
				GameOver = true;
				rewardCash = true;
				scoreU.GameLose();
			}
		}
	}
	/// <summary>
	/// Each call stores Timer in the next finish slot. After opp calls the race ends even if the
	/// player has not finished. Once the player has finished, calls are ignored, so the player's
	/// time stays in its slot and the race ends only once.
	/// </summary>
	public void WinnCarsPos(){
		if (count >= Laps)
			return;
		OppTimer[CarsP] = Timer;
		CarsP++;
		if(CarsP == opp){
			StartCoroutine (RaceOver ());
		}
	}
	IEnumerator RaceOver (){
		yield return new WaitForSeconds (.5f);
		// Waits half a second, then locks every position and rotation axis so the car stops in
		// place.
		Rigidbody UCar = GetComponent<Rigidbody> ();
		UCar.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		GameWinn ();
	}
	void GameWinn(){
		int posi = 0;
		GameOver = true;
		rewardCash = true;
		// Carsname holds the live order kept by CarsPositioning, so a player at index 2 reports
		// position 3. posi stays 0 if the name is not among the first opp+1 entries.
		for(int i = 0; i <= opp;i++){
			if (Carsname[i] == PlayerName) {
				posi = i + 1;
			}
		}
		scoreU.UpdateScore (posi, Carsname, OppTimer, opp);
	}
	private int count;
	private int CarsIndex;
	void Update () {
		Timer += Time.deltaTime;
		if (!rewardCash) {
			
			// Projects the waypoint onto the car's own height so only the horizontal offset
			// counts. The waypoint is passed once that offset is under nextWaypointPassRadius
			// (default 40).
			Vector3 relativeWaypointPosition = transform.InverseTransformPoint (new Vector3 (waypointsContainer.waypoints [currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints [currentWaypoint].position.z));

			if (relativeWaypointPosition.magnitude < nextWaypointPassRadius) {
				currentWaypoint++;
				totalWaypointPassed += 1;

				// currentWaypoint wraps to 0 for the next lap, but totalWaypointPassed keeps
				// growing, so progress can be compared across laps.
				if (currentWaypoint >= waypointsContainer.waypoints.Count)
					currentWaypoint = 0;
				CarsPositioning (totalWaypointPassed, PlayerName);
			}
		}
	}
	/// <summary>
	/// Finds the first position i whose stored count is below CarWaypoints, then finds Cname at
	/// index j and shifts entries i to j-1 down one place, putting Cname at i with its new count.
	/// For example, counts [12,10,9] with names [A,B,P]: P reaching 11 gives i=1 and j=2, so the
	/// result is names [A,P,B] and counts [12,11,10].
	/// </summary>
	public void CarsPositioning(int CarWaypoints, string Cname){
		for (int i = 0; i <= opp; i++) {
			if (CarWaypoints > AiCarsPositionD [i]) {
				for (int j = 0; j <= opp; j++) {
					if (Carsname [j] == Cname) {
						for (int k = j; k >= i; k--) {
							if (k != i) {
								AiCarsPositionD [k] = AiCarsPositionD [k - 1];
								Carsname [k] = Carsname [k - 1];
							} else {
								AiCarsPositionD [k] = CarWaypoints;
								Carsname [k] = Cname;
							}
						}
						break;
					}
				}
				break;
			}
		}
		// The canvas refreshes on every call, even when no car moved.
		scoreU.ShowPositionOnCanvas (Carsname);
	}
	bool GetGameOver(){
		return GameOver;
	}
}
