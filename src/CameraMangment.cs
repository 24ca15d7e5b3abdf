/*
 * Four seconds after Start, a coroutine deactivates the object assigned to Camera1.
 */
using UnityEngine;
using System.Collections;

public class CameraMangment : MonoBehaviour {
	public GameObject Camera1;
	public GameObject Camera2;
	// Use this for initialization
	void Start () {
		StartCoroutine (Offcameras ());
	}
	
	IEnumerator Offcameras()
	{
		yield return new WaitForSeconds(4f);
		Camera1.SetActive(false);
	}
}
