using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Garage selector. count is the shown vehicle index, kept in 0 to 7 and wrapping at both ends.
/// Vehicle 0 always counts as unlocked.
/// </summary>
public class SelectCar : MonoBehaviour {
	public Text TruckAmount;
	public GameObject LockpanelOnCash;
	public GameObject StartButton;
	int count=-1;
	public GameObject[] Vehicle= new GameObject[8];
	Transform truckPosition;
	public GameObject LockButton;
	CarsUpgrationManager CM;
	public Text VechileNameShow;

	//Spwan Vechile On the position of truck
	void spawn()
	{
		
		// Spawns at the "tPos" marker, turned 15 degrees about Y, then shows the name for the same
		// index.
		Instantiate (Vehicle[count], truckPosition.position, Quaternion.Euler(0f,15f,0f));
		VechileName (count);
	}
	void SetTruckPosition()
	{
		truckPosition = GameObject.FindGameObjectWithTag ("tPos").transform;
	}




	//Destory previous car, only if exist
	void DestoryPreviousCar()
	{
		// DestroyImmediate removes the object at once, so the next Find moves on to another match.
		// With plain Destroy the object stays until frame end and this loop would not end.
		while(GameObject.FindGameObjectWithTag("Gerag")!=null){
			DestroyImmediate(GameObject.FindGameObjectWithTag("Gerag"));
		}
	}
	//get current cash at the time
	int getCurrentCash()
	{
		return PlayerPrefManager.GetCurrentCash ();

	}

//check car unlokc or lock
	bool checkCarUnlocking()
	{
		if(PlayerPrefManager.GetCarBought(count))
		{
			return true;
		}
		return false;
	}


//unlcok or lok
	void StartOrLock(bool unLoacking)
	{
		if(unLoacking)
		{
			StartButton.SetActive (true);
			LockButton.SetActive (false);
			LockpanelOnCash.SetActive (false);
			// The selection is saved only for an unlocked car, so a locked car never becomes the
			// stored choice.
			PlayerPrefManager.SetSelectedCar(count);
		}
		else{
			StartButton.SetActive (false);
			LockButton.SetActive (true);
			LockpanelOnCash.SetActive (true);
			ShowTruckAmount (count);
		}
	}


	//Show cash on the Truck which u want to buy
	void ShowTruckAmount(int truckNumber)
	{
		// These prices must match the thresholds in BuyTruck. Index 0 has no price because it is
		// always unlocked.
		if (truckNumber == 1) {
			TruckAmount.text = "1200";
		}		
		else if (truckNumber == 2) {
			TruckAmount.text = "2000";
		}
		else if (truckNumber == 3) {
			TruckAmount.text = "3000";
		}
		else if (truckNumber == 4) {
			TruckAmount.text = "3500";
		}
		else if (truckNumber == 5) {
			TruckAmount.text = "4200";
		}
		else if (truckNumber == 6) {
			TruckAmount.text = "5500";
		}
		else if (truckNumber == 7) {
			TruckAmount.text = "6500";
		}


	}


	//Show Name of Vechile
	void VechileName(int ind)
	{
		if(ind==0)
		{
			VechileNameShow.text="Fararri";
		}
		else if(ind==1)
		{
			VechileNameShow.text="Marcilogo";
		}
		else if(ind==2)
		{
			VechileNameShow.text="Mani Cupor";
		}
		else if(ind==3)
		{
			VechileNameShow.text="Poresha";
		}
		else
		{
			// No name is known for the other cars; the previous car's name must not stay.
			VechileNameShow.text="";
		}
	}

	// Use this for initialization
	void Start () {
		CM = GetComponent<CarsUpgrationManager> ();
		SetTruckPosition ();
		// Opens on the last saved selection.
		count = PlayerPrefManager.GetSelectedCar ();

		//check wether which truck is selected and unlocked

		if(checkCarUnlocking() || count==0)
		{
			StartOrLock (true);
		}
		else {
			StartOrLock (false);
		}

		spawn ();
	}


	IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds (2f);

		spawn ();
	}

	//change Next Truck on click
	public void changeCar()
	{
		CM.NextCar ();

		// The increment and the wrap from 8 to 0 must both happen before the lock check and spawn
		// read count.
		count++;

		DestoryPreviousCar ();

		if (count == 8) {
			count = 0;
		}

		//check wether which truck is selected and unlocked

		if(checkCarUnlocking() || count==0)
		{
			StartOrLock (true);
		}
		else {
			StartOrLock (false);
		}

		spawn ();

	}

	//Change Prevoius tRUck on cLICK
	public void changeCarP()
	{
		CM.PriviousCar ();
		count--;

		DestoryPreviousCar ();

		// Wraps from -1 to 7, matching the forward wrap.
		if (count == -1) {
			count = 7;
		}

		//check wether which truck is selected and unlocked

		if(checkCarUnlocking() || count==0)
		{
			StartOrLock (true);
		}
		else {
			StartOrLock (false);
		}
		
		spawn ();

	}


	//Selected truch is bought
	void TruckBought()
	{
		PlayerPrefManager.SetCarBought (count);

		//check wether which truck is selected and unlocked

		if(checkCarUnlocking() || count==0)
		{
			StartOrLock (true);
		}
		else {
			StartOrLock (false);
		}
		

	}

//Buy Truck frmo cASH
	public int BuyTruck()
	{
		// Returns the price so the caller can deduct it; this method does not change cash. Returns
		// 0 for index 0, an unpriced index, or when cash is short.
		int currentCash=getCurrentCash ();

		if(count==1 && currentCash>=1200)
		{			
			TruckBought ();
			return 1200;
		}
		else if(count==2&& currentCash>=2000)
		{
			TruckBought ();
			return 2000;
		}
		else if(count==3&& currentCash>=3000)
		{
			TruckBought ();
			return 3000;
		}
		else if(count==4&& currentCash>=3500)
		{
			TruckBought ();
			return 3500;
		}
		else if(count==5&& currentCash>=4200)
		{
			TruckBought ();
			return 4200;
		}
		else if(count==6&& currentCash>=5500)
		{
			TruckBought ();
			return 5500;
		}
		else if(count==7&& currentCash>=6500)
		{
			TruckBought ();
			return 6500;
		}
			return 0;
		
	}

	//Buy button: the price of the bought truck is taken from cash
	public void BuyTruckBtnClick()
	{
		PlayerPrefManager.RemainingCash (getCurrentCash () - BuyTruck ());
	}



}
