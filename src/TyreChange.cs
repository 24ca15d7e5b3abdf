using UnityEngine;

public class TyreChange : MonoBehaviour {
	public GameObject Dir;
	public GameObject checks;
	public GameObject Damage;
	ScoreUpdater scoreUpdater;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Only a "Car" triggers it: it shows Dir and checks, tells the ScoreUpdater on Damage to
	/// change tyres, then destroys itself so it fires once.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Car")
		{
			Dir.SetActive (true);
			checks.SetActive (true);
			scoreUpdater = Damage.GetComponent<ScoreUpdater> ();
			scoreUpdater.changeTyres ();
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
