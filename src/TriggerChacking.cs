/*
 * Logs on each physics step while a collider tagged Daba or SideWals stays in this trigger.
 */
using UnityEngine;

public class TriggerChacking : MonoBehaviour {
	void OnTriggerStay(Collider other)
	{



		if(other.gameObject.tag=="Daba")
		{			
			Debug.Log ("Daba");
		}
		if(other.gameObject.tag=="SideWals")
		{			
			Debug.Log ("Gola");
		}
	}
}
