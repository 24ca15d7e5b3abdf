/*
 * Advances a knockout tournament from stage 0 to stage 1. It picks two opponent car groups at
 * random, shows the four flags and three opponent names, and saves stage 1. ChampionDetails shows
 * the top three names and flags, plus a win or lose object chosen by the player's position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class KnockoutHandler : MonoBehaviour {
	public Sprite[] Cflags;
	public GameObject Stages;
	public Image[] Stage2Panel = new Image[4],Imgs = new Image[3];
	public Text[] PositionsName = new Text[3];
	public Text[] CPositionsName = new Text[3];
	bool CanAdvance;
	public GameObject[] WinnOver = new GameObject[2];
	// Use this for initialization
	void Start () {
		CanAdvance = true;
	}
	public void SetNextRoundOpponents(){
		// CanAdvance is set in Start, so the advance runs at most once per component lifetime even
		// if the button is pressed repeatedly.
		if (CanAdvance) {
			CanAdvance = false;
			if (PlayerPrefManager.GetSelectedStage () == 0) {
				Stages.SetActive (true);
				RandomFuncStage2 ();
				QualifyingCarsFlag2 ();
				PlayerPrefManager.SetSelectedStage (1);
				Debug.Log (""+PlayerPrefManager.GetSelectedStage ());
			}
		}
	}
	void RandomFuncStage2(){
		// Random.Range with ints returns 0 to 19. 16 to 19 picks (5,8), 11 to 15 picks (7,8), 6 to
		// 10 picks (6,7) and 1 to 5 picks (5,6). A roll of 0 matches none and keeps the groups
		// already saved.
		int rnd = Random.Range (0, 20);
		if (rnd > 15) {
			SetQulafingCarsindex (5, 8);
		}else if (rnd > 10) {
			SetQulafingCarsindex (7, 8);
		}else if (rnd > 5) {
			SetQulafingCarsindex (6, 7);
		}else if (rnd > 0) {
			SetQulafingCarsindex (5, 6);
		}
	}
	void QualifyingCarsFlag2(){		
		// Panel slot 3 is the player's flag; slots 0 to 2 follow the three stored groups.
		Stage2Panel [3].sprite = Cflags [PlayerPrefManager.Getcountry ()];
		Stage2Panel [0].sprite = Cflags [PlayerPrefManager.Get1stCarGroup()];
		Stage2Panel [1].sprite = Cflags [PlayerPrefManager.Get2ndCarGroup()];
		Stage2Panel [2].sprite = Cflags [PlayerPrefManager.Get3rdCarGroup()];
		PositionsName [0].text = ""+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get1stCarGroup());
		PositionsName [1].text = ""+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get2ndCarGroup());
		PositionsName [2].text = ""+PlayerPrefManager.GetCarsname(PlayerPrefManager.Get3rdCarGroup());
	}
	void SetQulafingCarsindex(int a,int b){
		PlayerPrefManager.Set2ndCarGroup (a);
		PlayerPrefManager.Set3rdCarGroup (b);
	}
	public void ChampionDetails (string[] Carname, int PlayerPos){
		for (int i = 0; i < 3; i++) {
			// Flags are looked up by car name through GetCarsindex, so Carname needs at least
			// three entries that name known cars.
			Imgs [i].sprite = Cflags [PlayerPrefManager.GetCarsindex (Carname [i])];
			CPositionsName [i].text = Carname [i];
		}
		// Any PlayerPos up to 3 shows the first object; anything above shows the second.
		if (PlayerPos <= 3) {
			WinnOver [0].SetActive (true);
		} else {
			WinnOver [1].SetActive (true);
		}
	}
}
