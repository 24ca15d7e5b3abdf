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
		// Each level fills a fifth of the bar, so level 5 fills it; level 2 gives 0.4.
		SpeedImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeSpeed(Carindex);
		EngineImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeEngine(Carindex);
		TyreImg.fillAmount =  0.20f*PlayerPrefManager.GetUpgradeTyre(Carindex);

		// Prices read Carcount, which every caller passes as Carindex. Speed costs 50 + 50 per
		// level, so level 2 costs 150.
		float Speedcomma = PlayerPrefManager.GetUpgradeSpeed (Carcount);
		int SpeedCash = (int)(50 + (Speedcomma * 50));
		SpeetT.text = " "+SpeedCash;

		Speedcomma = PlayerPrefManager.GetUpgradeEngine (Carcount);
		// Engine costs 70 + 60 per level, so level 2 costs 190.
		SpeedCash = (int)(70 + (Speedcomma * 60));
		EngineT.text = " "+SpeedCash;

		Speedcomma = PlayerPrefManager.GetUpgradeTyre (Carcount);
		// Tyres cost 30 + 30 per level, so level 2 costs 90.
		SpeedCash = (int)(30 + (Speedcomma * 30));
		TyreT.text = " "+SpeedCash;
	}

	public void NextCar() {
		Carcount++;
		// Wraps round the eight cars, indices 0 to 7.
		if (Carcount == 8) {
			Carcount = 0;
		}
		SeletedCarDetail (Carcount);
	}

	public void PriviousCar() {
		Carcount--;
		if (Carcount == -1) {
			Carcount = 7;
		}
		SeletedCarDetail (Carcount);
	}

	public void UpgradeSpeedCar() {
		int Cash = PlayerPrefManager.GetCurrentCash ();
		float Speedcomma = PlayerPrefManager.GetUpgradeSpeed (Carcount);
		// Same formula as the shown price, so the charge matches the label.
		int CompleteSpeedCash = (int)(50 + (Speedcomma * 50));
		// Exact cash is enough; otherwise nothing is saved or charged.
		if (Cash >= CompleteSpeedCash) {
			Speedcomma += 1;
			PlayerPrefManager.SetUpgradeSpeed (Carcount, Speedcomma);

			//remove the coins ffor this upgradation
			Cash -= CompleteSpeedCash;
			// Cash is saved before the refresh so the label reads the new amount.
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
		float Speedcomma = PlayerPrefManager.GetUpgradeEngine (Carcount);
		int CompleteSpeedCash = (int)(70 + (Speedcomma * 60));
		if (Cash >= CompleteSpeedCash) {
			Speedcomma += 1;
			PlayerPrefManager.SetUpgradeEngine (Carcount, Speedcomma);

			//remove the coins ffor this upgradation
			Cash -= CompleteSpeedCash;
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
		float Speedcomma = PlayerPrefManager.GetUpgradeTyre (Carcount);
		int CompleteSpeedCash = (int)(30 + (Speedcomma * 30));
		if (Cash >= CompleteSpeedCash) {
			Speedcomma += 1;
			PlayerPrefManager.SetUpgradeTyre (Carcount, Speedcomma);

			//remove the coins ffor this upgradation
			Cash -= CompleteSpeedCash;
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
