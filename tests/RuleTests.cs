/*
 * Checks the save-store rules on their own, and the score, ranking, fee and draw rules inside
 * loaded scenes. Prefs are read back after each call so that adding, overwriting and clamping can
 * be told apart.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play {
	[Fact]
	public void SaveStore () {
		// SetCurrentCash adds to the balance (500 + 235 = 735), while RemainingCash overwrites it
		// with 100.
		PlayerPrefManager.SetCurrentCash (500);
		PlayerPrefManager.SetCurrentCash (235);
		Assert.Equal (735, PlayerPrefManager.GetCurrentCash ());
		PlayerPrefManager.RemainingCash (100);
		Assert.Equal (100, PlayerPrefManager.GetCurrentCash ());
		// Missions done count up by one per call and stars add up (3 + 2 = 5). Stars on a mission
		// are set rather than added, so two calls with 2 read back 2, not 4.
		PlayerPrefManager.SetTotalMissionsDone ();
		PlayerPrefManager.SetTotalMissionsDone ();
		PlayerPrefManager.SetTotalStarsGet (3);
		PlayerPrefManager.SetTotalStarsGet (2);
		PlayerPrefManager.SetStarsOnCrntMission (2);
		PlayerPrefManager.SetStarsOnCrntMission (2);
		Assert.Equal ((2, 5), (PlayerPrefManager.GetTotalMissionDone (), PlayerPrefManager.GetTotalStars ()));
		Assert.Equal ((2, 0), (PlayerPrefManager.GetStarsOnCrntMission (2), PlayerPrefManager.GetStarsOnCrntMission (1)));
		// Only the value 1 counts as bought, so a stored 2 reads as not bought.
		PlayerPrefManager.SetCarBought (3);
		PlayerPrefs.SetInt ("Car4", 2);
		Assert.True (PlayerPrefManager.GetCarBought (3));
		Assert.False (PlayerPrefManager.GetCarBought (4));
		// Tyre upgrades are stored as floats per car and read 0 for a car never upgraded.
		PlayerPrefManager.SetUpgradeTyre (1, 1.5f);
		Assert.Equal ((1.5f, 0f), (PlayerPrefManager.GetUpgradeTyre (1), PlayerPrefManager.GetUpgradeTyre (2)));
		// Both music switches flip between 0 and 1 on each call.
		PlayerPrefManager.SetOnOffMusic ();
		PlayerPrefManager.SetMainOnOffMusic ();
		Assert.Equal ((1, 1), (PlayerPrefManager.GetOnOffMusic (), PlayerPrefManager.GetMainOnOffMusic ()));
		PlayerPrefManager.SetOnOffMusic ();
		PlayerPrefManager.SetMainOnOffMusic ();
		Assert.Equal ((0, 0), (PlayerPrefManager.GetOnOffMusic (), PlayerPrefManager.GetMainOnOffMusic ()));
		// Names and indexes map both ways for 0 to 12, and a " (P)" suffix is ignored in the
		// lookup. Index 13 gives "0" and an unknown name gives 0.
		for (int i = 0; i <= 12; i++) {
			Assert.Equal (i, PlayerPrefManager.GetCarsindex (PlayerPrefManager.GetCarsname (i)));
			Assert.Equal (i, PlayerPrefManager.GetCarsindex (PlayerPrefManager.GetCarsname (i) + " (P)"));
		}
		Assert.Equal ("0", PlayerPrefManager.GetCarsname (13));
		Assert.Equal (0, PlayerPrefManager.GetCarsindex ("Pak"));
	}

	// Mode, stage and place give the cash won, a loss, a champion and the next saved stage.
	[Theory]
	[InlineData (0, 0, 3, 100, false, false, 0)]
	[InlineData (0, 0, 4, 0, false, false, 0)]
	[InlineData (1, 0, 4, 0, false, false, 1)]
	[InlineData (1, 0, 5, 0, true, false, 0)]
	[InlineData (1, 1, 2, 200, false, false, 2)]
	[InlineData (1, 1, 3, 0, true, false, 1)]
	[InlineData (1, 2, 2, 200, false, false, 3)]
	[InlineData (1, 2, 3, 0, true, false, 2)]
	[InlineData (1, 3, 1, 400, false, true, 3)]
	[InlineData (1, 3, 2, 0, true, false, 3)]
	[InlineData (2, 0, 2, 200, false, false, 1)]
	[InlineData (2, 0, 3, 0, true, false, 0)]
	[InlineData (2, 1, 1, 400, false, true, 1)]
	[InlineData (2, 1, 2, 0, true, false, 1)]
	public void UpdateScore_PlaceRewardsAndThresholds (int mode, int stage, int place, int cash, bool lose, bool champion, int nextStage) {
		// Mode 0 pays 100 for third and nothing for fourth, with no loss. Mode 1 passes up to
		// fourth at stage 0 and up to second at stages 1 and 2 for 200, and crowns only a stage 3
		// winner for 400. Mode 2 passes second at stage 0 and crowns a stage 1 winner. A loss or a
		// crown leaves the stage as it was.
		Load ("TruckSim", ("SelectedMode", mode), ("SelectedStage", stage));
		Do ("wait 0.02");
		var score = Get<ScoreUpdater> ("Canvas");
		score.UpdateScore (place, new[] { "USA", "Brazil", "China", "Japan (P)", "Rusia", "Germany" }, new float[7], 5);
		// This second call, with first place, must not change cash, result or stage once the race
		// is over.
		score.UpdateScore (1, new string[6], new float[7], 5);
		Assert.Equal ((cash, lose, champion, nextStage), (Pref ("CurrentCash"), score.GetLose (), score.GetChampion (), Pref ("SelectedStage")));
		Assert.True (score.getGameOver ());
	}

	[Fact]
	public void CarsPositioning_ReranksByWaypoints () {
		Load ("TruckSim", ("COpp", 2));
		// Rusia's rise to 11 waypoints puts it above Japan at 10 but not above Australia at 12.
		Do ("wait 0.02", "click Car CarsPositioning 12 Australia", "click Car CarsPositioning 10 Japan (P)", "click Car CarsPositioning 9 Rusia");
		Do ("click Car CarsPositioning 11 Rusia");
		Assert.Equal (("1 : Australia", "2 : Rusia", "3 : Japan (P)"), (Text ("Position0"), Text ("Position1"), Text ("Position2")));
		// Australia dropping to 11 ties Rusia but keeps first place, and a name outside the race
		// changes nothing.
		Do ("click Car CarsPositioning 11 Australia", "click Car CarsPositioning 20 Nobody");
		Assert.Equal (("1 : Australia", "2 : Rusia", "3 : Japan (P)"), (Text ("Position0"), Text ("Position1"), Text ("Position2")));
	}

	[Fact]
	public void PlayBtnClicked_FeeMustBeExceededAndMissionFourIsFree () {
		Load ("Gerag", ("CurrentCash", 300));
		// 300 cash is not enough for mission 1, so a warning shows for about a second and nothing
		// loads.
		Do ("wait 0.1", "click RaceOptions ObjectiveM 1", "click ModeMenu PlayBtnClicked");
		Assert.True (Shown ("CashWarning") && !Shown ("LoadingPanel"));
		Do ("wait 1.1");
		Assert.False (Shown ("CashWarning"));
		// Mission 4 starts without a fee, so the 300 is untouched once the race scene loads.
		Do ("click RaceOptions ObjectiveM 4", "click ModeMenu PlayBtnClicked");
		Assert.True (Shown ("LoadingPanel"));
		Do ("wait 3.1");
		Assert.Equal (300, Pref ("CurrentCash"));
		Assert.True (Shown ("Canvas"));
	}

	// Both brackets draw 0-19: 16-19 gives groups 5 and 8, 11-15 gives 7 and 8, 6-10 gives 6 and 7,
	// 1-5 gives 5 and 6, and 0 keeps the groups there were.
	[Fact]
	public void GroupDraws_FollowTheDrawnNumber () {
		for (int seed = 0; seed < 30; seed++) {
			// The expected number comes from System.Random on the same seed later given to
			// Random.InitState. The test therefore relies on both yielding the same first draw.
			int drawn = new System.Random (seed).Next (0, 20);
			var expected = drawn > 15 ? (5, 8) : drawn > 10 ? (7, 8) : drawn > 5 ? (6, 7) : drawn > 0 ? (5, 6) : (1, 2);
			foreach (var (mode, stage) in new[] { (1, 1), (2, 0) }) {
				// The groups are preset to 1 and 2 so that a draw of 0 can be seen to keep them.
				// First place at mode 1 stage 1 and at mode 2 stage 0 both reach the draw.
				Load ("TruckSim", ("SelectedMode", mode), ("SelectedStage", stage), ("T2ndCar", 1), ("T3rdCar", 2));
				Do ("wait 0.02");
				Random.InitState (seed);
				Get<ScoreUpdater> ("Canvas").UpdateScore (1, new[] { "Japan (P)", "USA" }, new float[7], 3);
				Assert.Equal (expected, (Pref ("T2ndCar"), Pref ("T3rdCar")));
			}
		}
	}

}
