using UnityEngine;

public class CarScripts : MonoBehaviour {

	private Transform carSpwnPosition;
	public GameObject[] Vehicle = new GameObject[4];

	// Spawns before any Start looks for the tag Car.
	void Awake () {
		CarSpawn ();
	}

	public void CarSpawn(){
		int CarIndex = PlayerPrefManager.GetSelectedCar();
		carSpwnPosition = GameObject.FindGameObjectWithTag("CPos").transform;
		// The saved car index must be a valid Vehicle slot, and an object tagged CPos must exist.
		Instantiate(Vehicle[CarIndex], carSpwnPosition.position, carSpwnPosition.rotation);
	}
}
