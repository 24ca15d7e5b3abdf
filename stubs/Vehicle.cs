// Stand-in for the vehicle physics package's classes that the scripts call: the car controller,
// its camera and the AI waypoint container. No driving is simulated; the host moves the cars.
using System.Collections.Generic;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
	public bool engineRunning;

	public void KillOrStartEngine () {
		engineRunning = !engineRunning;
	}

	// Sets the car upright, keeping its heading.
	public void ResetVehicle () {
		transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, 0);
	}
}

public class RCC_Camera : MonoBehaviour {
	public void UnPauseScene () {
		Time.timeScale = 1;
	}

	public void Distroy () {
		Destroy (gameObject);
	}
}

public class RCC_AIWaypointsContainer : MonoBehaviour {
	public List<Transform> waypoints = new List<Transform> ();
}
