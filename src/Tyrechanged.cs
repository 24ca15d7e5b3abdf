using UnityEngine;

public class Tyrechanged : MonoBehaviour {
	public GameObject Dir;
	public GameObject checks;
	ScoreUpdater changeTyres;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Counterpart of TyreChange. It hides Dir and checks again, then destroys itself so it fires
	/// once.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Car")
		{
			Dir.SetActive (false);
			checks.SetActive (false);
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
