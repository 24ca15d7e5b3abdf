/*
 * Runs a three-stage bracket from the saved stage number. Each advance shows the next stage panel,
 * fills its flags and names from saved car-group and country indices, and saves the following
 * stage. Each index is used both into Cflags and into GetCarsname, so both share one numbering.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentManager : MonoBehaviour {

	public Sprite[] Cflags;
	public GameObject[] Stages = new GameObject[3];
	public Image[] Stage1Panel = new Image[8];
	public Image[] Stage2Panel = new Image[4];
	public Image[] stage3Panel = new Image[2];
	public Text[] PositionsName = new Text[3];
	public Image[] Imgs = new Image[3];
	public Text[] CPositionsName = new Text[3];

	public Image[] Imgs1 = new Image[3];
	public Text[] CPositionsName1 = new Text[3];

	/// <summary>
	/// Set in Start and cleared on the first advance; nothing here sets it back, so each instance
	/// advances the bracket at most once.
	/// </summary>
	bool CanAdvance;


	// Use this for initialization
	void Start () {
		CanAdvance = true;
	}

	public void SetNextRoundOpponents()
	{

		if (CanAdvance) {
			CanAdvance = false;

			// Saved stage 0 opens stage 1, 1 opens 2 and 2 opens 3; at 3 or any other value
			// nothing is shown, yet CanAdvance is still used up.
			if (PlayerPrefManager.GetSelectedStage () == 0) {
				Stages [0].SetActive (true);
				ShowFlagsStage1 ();
				PlayerPrefManager.SetSelectedStage (1);

			} else if (PlayerPrefManager.GetSelectedStage () == 1) {
				Stages [1].SetActive (true);
				// The reroll must come before the panel fills, or stage 2 would show the groups
				// saved before it.
				RandomFuncStage2 ();
				QualifyingCarsFlag2 ();
				PlayerPrefManager.SetSelectedStage (2);
			} else if (PlayerPrefManager.GetSelectedStage () == 2) {
				Stages [2].SetActive (true);

				QualifyingCarsFlag3 ();
				PlayerPrefManager.SetSelectedStage (3);
			}
		}
	}


	void RandomFuncStage1()
	{
		int value = Random.Range (0, 10);
		if (value < 3) {
			SetQulafingCarsindex (2, 3);
		} else if (value >= 3) {
			if (value < 7) {
				SetQulafingCarsindex (3, 4);
			} else if (value < 11) {
				SetQulafingCarsindex (2, 3);
			}
		}
	}

	void ShowFlagsStage1()
	{
		QualifyingCarsFlag1 ();	

		// Slots 0 to 3 come from saved indices; slots 4 to 7 take fixed flags 5 to 8, so Cflags
		// needs at least nine sprites.
		for (int i = 4; i < 8; i++) {
			Stage1Panel [i].sprite = Cflags [i + 1];
		}


	}


	void QualifyingCarsFlag1()
	{
		Stage1Panel [3].sprite = Cflags[PlayerPrefManager.Getcountry ()];


		Stage1Panel [0].sprite = Cflags [PlayerPrefManager.Get1stCarGroup ()];
		Stage1Panel [1].sprite = Cflags [PlayerPrefManager.Get2ndCarGroup ()];
		Stage1Panel [2].sprite = Cflags [PlayerPrefManager.Get3rdCarGroup ()];

		PositionsName [0].text =  string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		PositionsName [1].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get2ndCarGroup());
		PositionsName [2].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get3rdCarGroup());
	}

	void RandomFuncStage2()
	{
		// Value is 0 to 19: 16 to 19 gives groups 5 and 8, 11 to 15 gives 7 and 8, 6 to 10 gives 6
		// and 7, 1 to 5 gives 5 and 6; at 0 no branch runs and the saved groups stay.
		int value = Random.Range (0, 20);
		if (value > 15) {
			SetQulafingCarsindex (5, 8);
		} else if (value > 10) {
			SetQulafingCarsindex (7, 8);
		} else if (value>5) {
			SetQulafingCarsindex (6, 7);
		} else if (value>0) {
			SetQulafingCarsindex (5, 6);
		}
	}

	void QualifyingCarsFlag2()
	{
		Stage2Panel [3].sprite = Cflags[PlayerPrefManager.Getcountry ()];


		Stage2Panel [0].sprite = Cflags [PlayerPrefManager.Get1stCarGroup ()];
		Stage2Panel [1].sprite = Cflags [PlayerPrefManager.Get2ndCarGroup ()];
		Stage2Panel [2].sprite = Cflags [PlayerPrefManager.Get3rdCarGroup ()];
		PositionsName [0].text =  string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		PositionsName [1].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get2ndCarGroup());
		PositionsName [2].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get3rdCarGroup());
	}

	void QualifyingCarsFlag3()
	{

		// The player's country fills slot 0 and the first group slot 1, and name 1 shows the
		// country's car name.
		stage3Panel [0].sprite = Cflags[PlayerPrefManager.Getcountry ()];


		stage3Panel [1].sprite = Cflags [PlayerPrefManager.Get1stCarGroup ()];

		PositionsName [0].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		PositionsName [1].text =  string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Getcountry());
	}

	void SetQulafingCarsindex(int a,int b)
	{
		PlayerPrefManager.Set2ndCarGroup (a);
		PlayerPrefManager.Set3rdCarGroup (b);
	}


	/// <summary>
	/// With final true only the first entry is filled, leaving slots 1 and 2 as they were.
	/// </summary>
	public void EliminationPanelDet(bool final)
	{
		Imgs [0].sprite = Cflags [PlayerPrefManager.Get1stCarGroup ()];

		if (!final) {

			Imgs [1].sprite = Cflags [PlayerPrefManager.Get2ndCarGroup ()];
			Imgs [2].sprite = Cflags [PlayerPrefManager.Get3rdCarGroup ()];
		}

		CPositionsName [0].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		if (!final) {
			CPositionsName [1].text = string.Empty + PlayerPrefManager.GetCarsname (PlayerPrefManager.Get2ndCarGroup ());
			CPositionsName [2].text = string.Empty + PlayerPrefManager.GetCarsname (PlayerPrefManager.Get3rdCarGroup ());
		}

	}

	/// <summary>
	/// The country takes place 0 and the first and second groups places 1 and 2, in flags and names
	/// alike.
	/// </summary>
	public void ChampionDetails()
	{
		Imgs [1].sprite = Cflags [PlayerPrefManager.Get1stCarGroup()];
		Imgs [2].sprite = Cflags [PlayerPrefManager.Get2ndCarGroup ()];

		Imgs [0].sprite = Cflags [PlayerPrefManager.Getcountry ()];

		CPositionsName [1].text =  string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		CPositionsName [2].text = string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get2ndCarGroup());
		CPositionsName [0].text =  string.Empty+PlayerPrefManager.GetCarsname(PlayerPrefManager.Getcountry());
	}

	// Update is called once per frame
	void Update () {
	
	}
}
