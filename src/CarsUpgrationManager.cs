/*
 * Shows and buys speed, engine and tyre upgrades for eight cars, keeping levels and cash in
 * PlayerPrefManager. Start loads the saved selected car, the next and previous buttons cycle
 * Carcount through 0 to 7, and each upgrade reads cash and level, charges the price, saves the
 * raised level and the remaining cash, then redraws the bars and price labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarsUpgrationManager : MonoBehaviour {

	public Image SpeedImg;
	public Text SpeetT;
	public Image EngineImg;
	public Text EngineT;
	public Image TyreImg;
	public Text TyreT;
	public Text CashT;
	int Carcount;

	// Use this for initialization
	void Start () {
		Carcount = PlayerPrefManager.GetSelectedCar();
		SeletedCarDetail (Carcount);
	}

	void SeletedCarDetail(int Carindex)
	{
		// Each level fills a fifth of its bar, so level 3 shows 0.6.
		SpeedImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeSpeed(Carindex);
		EngineImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeEngine(Carindex);
		TyreImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeTyre(Carindex);

		float Level = PlayerPrefManager.GetUpgradeSpeed (Carcount);
		// The speed price grows by 50 per level, so level 2 costs 50 + 100 = 150.
		int Price = (int)(50 + (Level * 50));
		SpeetT.text = " "+Price;

		Level = PlayerPrefManager.GetUpgradeEngine (Carcount);
		Price = (int)(70 + (Level * 60));
		EngineT.text = " "+Price;

		Level = PlayerPrefManager.GetUpgradeTyre (Carcount);
		Price = (int)(30 + (Level * 30));
		TyreT.text = " "+Price;
	}

	public void NextCar() {
		Carcount++;
		// Wraps past index 7 back to 0, keeping the index in 0 to 7.
		if (Carcount == 8) {
			Carcount = 0;
		}
		SeletedCarDetail (Carcount);
	}

	public void PriviousCar() {
		Carcount--;
		// Wraps below 0 back to 7.
		if (Carcount == -1) {
			Carcount = 7;
		}
		SeletedCarDetail (Carcount);
	}

	public void UpgradeSpeedCar() {
		int Cash = PlayerPrefManager.GetCurrentCash ();
		float Level = PlayerPrefManager.GetUpgradeSpeed (Carcount);
		int Price = (int)(50 + (Level * 50));
		// With too little cash nothing is saved and only a log message is written.
		if (Cash >= Price) {
			Level += 1;
			PlayerPrefManager.SetUpgradeSpeed (Carcount, Level);

			//remove the coins ffor this upgradation
			Cash -= Price;
			// The reduced total is stored first, so the cash label shows the saved value.
			PlayerPrefManager.RemainingCash (Cash);
			SeletedCarDetail (Carcount);
			CashT.text = "" + PlayerPrefManager.GetCurrentCash ();
		}
		else {
			Debug.Log ("Not Enough Cash");
		}
	}

	public void UpgradeEngineCar() {
		int Cash = PlayerPrefManager.GetCurrentCash ();
		float Level = PlayerPrefManager.GetUpgradeEngine (Carcount);
		// The engine price at level 1 is 70 + 60 = 130.
		int Price = (int)(70 + (Level * 60));
		if (Cash >= Price) {
			Level += 1;
			PlayerPrefManager.SetUpgradeEngine (Carcount, Level);

			//remove the coins ffor this upgradation
			Cash -= Price;
			PlayerPrefManager.RemainingCash (Cash);
			SeletedCarDetail (Carcount);
			CashT.text = "" + PlayerPrefManager.GetCurrentCash ();
		}
		else {
			Debug.Log ("Not Enough Cash");
		}
	}

	public void UpgradeTyreCar() {
		int Cash = PlayerPrefManager.GetCurrentCash ();
		float Level = PlayerPrefManager.GetUpgradeTyre (Carcount);
		int Price = (int)(30 + (Level * 30));
		if (Cash >= Price) {
			Level += 1;
			PlayerPrefManager.SetUpgradeTyre (Carcount, Level);

			//remove the coins ffor this upgradation
			Cash -= Price;
			PlayerPrefManager.RemainingCash (Cash);
			SeletedCarDetail (Carcount);
			CashT.text = "" + PlayerPrefManager.GetCurrentCash ();
		}
		else {
			Debug.Log ("Not Enough Cash");
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
