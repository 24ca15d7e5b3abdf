/*
 * Keeps this plane near the object tagged "Car", moving it in jumps rather than every frame.
 * Update starts a MovePlane cycle whenever neither the wait nor the TriggerHit flag is set. Each
 * cycle may store a new car position and angle, then applies them after three seconds. A stay in a
 * "CarBack" trigger instead runs MoveBack, which places the plane ahead of the car and pauses
 * cycles for five seconds.
 */
using UnityEngine;

public class MovingPlan : MonoBehaviour
{
	private Transform Target;
	/// <summary>
	/// Distance along x or z the car must travel from the stored position before MovePlane stores a
	/// new one.
	/// </summary>
	private float Delta = 70f;
	private bool wait;
	private bool TriggerHit;
	private Vector3 angle;
	private Vector3 PositionCar;

	private void Start()
	{
		Target = GameObject.FindGameObjectWithTag("Car").GetComponent<Transform>();
		PositionCar = Target.position;
	}

	private System.Collections.IEnumerator MovePlane()
	{
		Vector3 CPositionCar = Target.position;
		float Magx = CPositionCar.x - PositionCar.x;
		float Magz = CPositionCar.z - PositionCar.z;
		// Example: a move of 80 along x passes; a move of 60 along both x and z does not.
		if (Magx > Delta || Magz > Delta || Magx < -Delta || Magz < -Delta)
		{
			PositionCar = CPositionCar;
			angle = Target.eulerAngles;
		}
		yield return new WaitForSeconds(3);
		ChangePos();
	}

	private void ChangePos()
	{
		// Acts only if RayHit or MoveBack has not cleared wait during the delay; clearing it here
		// lets Update start the next cycle.
		if (wait)
		{
			transform.eulerAngles = angle;
			transform.position = PositionCar;
			wait = false;	
		}
	}

	private System.Collections.IEnumerator WaitOver()
	{
		PositionCar = Target.position;
		yield return new WaitForSeconds(5);

		TriggerHit = false;
	}

	public void RayHit()
	{
		wait = false;
	}

	private System.Collections.IEnumerator MoveBack()
	{
		float TMagx = 0;
		float TMagz = 0;
		wait = false;

		Vector3 CPositionCar = Target.position;
		// Two samples 0.1 seconds apart give the car's direction of travel.
		yield return new WaitForSeconds(0.1f);
		Vector3 PositionCar = Target.position;
		

		float Magx = CPositionCar.x - PositionCar.x;
		TMagx = Magx;
		if (Magx < 0)
		{
			TMagx = Magx * -1;
		}

		float Magz = CPositionCar.z - PositionCar.z;
		TMagz = Magz;
		if (Magz < 0)
		{
			TMagz = Magz * -1;
		}

		// Example: Magx -5 and Magz 2 pick the x axis, and the car moving toward +x puts the plane
		// 40 units ahead of it on x.
		if (TMagx > TMagz)
		{
			if (Magx < 0)
			{
				angle = Target.eulerAngles;
				PositionCar = new Vector3(Target.position.x + 40, Target.position.y, Target.position.z);
			}
			else
			{
				angle = Target.eulerAngles;
				PositionCar = new Vector3(Target.position.x - 40, Target.position.y, Target.position.z);
			}
			
		}
		else
		{
			if (Magz < 0)
			{
				angle = Target.eulerAngles;
				PositionCar = new Vector3(Target.position.x, Target.position.y, Target.position.z + 30);

			}
			else
			{
				angle = Target.eulerAngles;
				PositionCar = new Vector3(Target.position.x, Target.position.y, Target.position.z - 30);

			}
			
		}
		transform.eulerAngles = angle;
		transform.position = PositionCar;
		

		// TriggerHit stays set for five seconds, so Update starts no cycle until WaitOver clears
		// it.
		StartCoroutine(WaitOver());
	}

	void OnTriggerStay(Collider OtherObj)
	{
		// While the plane idles after a jump, staying in the trigger starts no other jump.
		if (OtherObj.tag == "CarBack" && !TriggerHit)
		{
			TriggerHit = true;
			StartCoroutine(MoveBack());
		}
	}

	void Update()
	{
		if (!wait && !TriggerHit) { 
			StartCoroutine(MovePlane());
			wait = true;
		}
	}
}
