using UnityEngine;

public class LookTowardDestination : MonoBehaviour {
	public GameObject Target;
	// Use this for initialization
	void Start () {
		Target = GameObject.FindGameObjectWithTag ("Destination");
	}
	
	// Update is called once per frame
	void Update () {
		// A destroyed or deactivated target (a passed checkpoint) triggers a new search, which
		// prefers "Destination" over "FDestination".
		if (Target != null && Target.activeInHierarchy) 
		{
			transform.LookAt (Target.transform);
		} else if(GameObject.FindGameObjectWithTag("Destination"))
		{
			Target = GameObject.FindGameObjectWithTag ("Destination");
		}else if(GameObject.FindGameObjectWithTag("FDestination"))
		{
			Target = GameObject.FindGameObjectWithTag ("FDestination");
		}
	}
}
