/*
 * Drives the garage scene the way a player would and checks the saved prefs, texts and shown
 * objects that result. Each test seeds PlayerPrefs and loads the scene. It then waits briefly so
 * the scene can start, and sends clicks by object and method name. Reading the prefs back shows
 * which actions took effect and which were refused.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GeragTests : Play {
	[Fact]
	public void CarSelection () {
		// Car 7 starts at speed level 2 and its speed price reads 150, while car 0 reads 50.
		// Upgrades shows 100 after one level. These prices fit 50 times one more than the level.
		PlayerPrefs.SetFloat ("CarSpeed7", 2);
		Load ("Gerag", ("SelectedCar", 7), ("Car7", 1));
		Do ("wait 0.1");
		Transform car = host.Find ("GarageCar7(Clone)").transform;
		Assert.Equal (host.Find ("tPos").transform.position, car.position);
		Assert.Equal (15, car.eulerAngles.y, 3);
		Assert.Equal (" 150", Text ("SpeedPrice"));
		// Stepping forward from car 7 wraps to car 0, so the garage holds cars 0 to 7.
		Do ("click Garage changeCar");
		Assert.False (Shown ("GarageCar7(Clone)"));
		Assert.True (Shown ("GarageCar0(Clone)") && Shown ("StartButton"));
		Assert.Equal ("Fararri", Text ("CarName"));
		Assert.Equal (" 50", Text ("SpeedPrice"));
		Assert.Equal (0, Pref ("SelectedCar"));
		Do ("click Garage changeCar");
		Assert.Equal ("1200", Text ("CarPrice"));
		Assert.Equal ("Marcilogo", Text ("CarName"));
		Assert.True (Shown ("BuyButton") && Shown ("LockPanel") && !Shown ("StartButton"));
		// Car 1 is not owned, so viewing it leaves the selection at 0; only an owned car becomes
		// the selected one.
		Assert.Equal (0, Pref ("SelectedCar"));
		// Two backward steps from car 1 pass car 0 and wrap to car 7, which Car7 marks as owned,
		// so it is selected again.
		Do ("click Garage changeCarP", "click Garage changeCarP");
		Assert.Equal (7, Pref ("SelectedCar"));
		Assert.Equal (" 150", Text ("SpeedPrice"));
		Assert.Equal ("", Text ("CarName"));
	}

	[Fact]
	public void BuyCar () {
		Load ("Gerag", ("CurrentCash", 2500));
		// From car 0, two steps reach car 2. With 2500 cash the purchase leaves 500, so car 2
		// costs 2000, and buying also selects it.
		Do ("wait 0.1", "click Garage changeCar", "click Garage changeCar", "click Garage BuyTruckBtnClick");
		Assert.Equal (500, Pref ("CurrentCash"));
		Assert.Equal (1, Pref ("Car2"));
		Assert.Equal (2, Pref ("SelectedCar"));
		Assert.True (Shown ("StartButton") && !Shown ("LockPanel"));
		// Car 3 cannot be bought with the remaining 500, so cash, ownership and selection all stay
		// as they were.
		Do ("click Garage changeCar", "click Garage BuyTruckBtnClick");
		Assert.Equal (500, Pref ("CurrentCash"));
		Assert.Equal (0, Pref ("Car3"));
		Assert.Equal (2, Pref ("SelectedCar"));
	}

	[Fact]
	public void Upgrades () {
		Load ("Gerag", ("CurrentCash", 300));
		// With 300 cash, one level of each upgrade leaves 150, and one tyre level fills its bar to
		// 0.2.
		Do ("wait 0.1", "click Garage UpgradeSpeedCar", "click Garage UpgradeEngineCar", "click Garage UpgradeTyreCar");
		Assert.Equal ("150", Text ("Cash"));
		Assert.Equal ((" 100", " 130", " 60"), (Text ("SpeedPrice"), Text ("EnginePrice"), Text ("TyrePrice")));
		Assert.Equal (0.2f, Get<Image> ("TyreBar").fillAmount, 4);
		// At 150 cash and a speed price of 100, only one of these two clicks is charged. Cash ends
		// at 50, the level at 2 and the bar at 0.4, which is two steps of 0.2.
		Do ("click Garage UpgradeSpeedCar", "click Garage UpgradeSpeedCar");
		Assert.Equal (50, Pref ("CurrentCash"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("CarSpeed0"));
		Assert.Equal (0.4f, Get<Image> ("SpeedBar").fillAmount, 4);
	}

	[Fact]
	public void GarageSound () {
		// SoundMain 1 starts the garage sound muted, and the click sound then plays nothing.
		Load ("Gerag", ("SoundMain", 1));
		Do ("wait 0.1", "click GarageSound ButtonClickSound");
		var sound = Get<AudioSource> ("GarageSound");
		Assert.True (sound.isPlaying && sound.loop && sound.mute);
		Assert.Empty (sound.oneShots);
		PlayerPrefs.SetInt ("SoundMain", 0);
		host.Load ("Gerag");
		// With SoundMain 0 the click plays exactly once, and AudioMute leaves the looping source
		// muted.
		Do ("wait 0.1", "click GarageSound ButtonClickSound", "click GarageSound AudioMute");
		sound = Get<AudioSource> ("GarageSound");
		Assert.Equal ("click", Assert.Single (sound.oneShots).name);
		Assert.True (sound.mute);
		// The back button brings up the title scene only after a delay of between 0.9 and 1.1
		// seconds.
		Do ("click GarageSound BackButtonClick", "wait 0.9");
		Assert.True (Shown ("Garage"));
		Do ("wait 0.2");
		Assert.True (Shown ("Title"));
	}

	[Fact]
	public void SceneButtons () {
		Load ("Gerag");
		// Each scene button loads its scene within 0.02 seconds: the title, the garage, then the
		// race scene with its Canvas.
		Do ("click SceneButtons MainMenuScene", "wait 0.02");
		Assert.True (Shown ("Title"));
		Do ("click SceneButtons GerageScene", "wait 0.02");
		Assert.True (Shown ("Garage"));
		Do ("click SceneButtons MissionScene", "wait 0.02");
		Assert.True (Shown ("Canvas"));
	}

	[Fact]
	public void ModeChoiceAndStart () {
		// SelectedMode 2 opens the garage on the knockout selector.
		Load ("Gerag", ("SelectedMode", 2), ("CurrentCash", 1000));
		Do ("wait 0.1");
		Assert.True (Shown ("KnockoutSelector"));
		Do ("click ModeMenu FTKBtnClick 0");
		Assert.True (Shown ("MissionSelector") && Shown ("MissionPanel") && !Shown ("KnockoutSelector"));
		Do ("click ModeMenu FTKBackBtnClick");
		Assert.False (Shown ("MissionPanel"));
		int ads = AdsManager.Instance.asked.Count;
		// Mission 2 takes 900 of the 1000 cash. Starting also resets SelectedMode to 0, shows the
		// loading panel and indicator, and asks for one ad.
		Do ("click RaceOptions ObjectiveM 2", "click ModeMenu PlayBtnClicked");
		Assert.Equal ((100, 0), (Pref ("CurrentCash"), Pref ("SelectedMode")));
		Assert.True (Shown ("GarageScreen1") && Shown ("LoadingPanel") && !Shown ("FreeCashPanel") && Handheld.indicator);
		Assert.Equal (ads + 1, AdsManager.Instance.asked.Count);
		// The race scene loads between 2.9 and 3.1 seconds after the start.
		Do ("wait 2.9");
		Assert.True (Shown ("Garage"));
		Do ("wait 0.2");
		Assert.True (Shown ("Canvas"));
	}

	[Fact]
	public void RaceOptions () {
		Load ("Gerag", ("SelectedMission", 3));
		Do ("wait 0.1");
		// Mission 3 sets one lap, two rivals and country 0.
		Assert.Equal ((1, 2, 0), (Pref ("CLap"), Pref ("COpp"), Pref ("UCountry")));
		Assert.Equal (("1", "2"), (Text ("Laps"), Text ("Rivals")));
		// Laps and rivals stay within 1 to 5: -1 leaves them at 1 and 2, and +5 and +4 both stop
		// at 5.
		Do ("click RaceOptions IncreaseDecreaseLaps -1", "click RaceOptions IncreaseDecreaseOpp -1");
		Assert.Equal ((1, 2), (Pref ("CLap"), Pref ("COpp")));
		Do ("click RaceOptions IncreaseDecreaseLaps 5", "click RaceOptions IncreaseDecreaseOpp 4");
		Assert.Equal ((5, 5), (Pref ("CLap"), Pref ("COpp")));
		Assert.Equal (("5", "5"), (Text ("Laps"), Text ("Rivals")));
		// Country counts stop at 12 and at 0. All three country buttons share the UCountry pref,
		// but each shows its own set of flags.
		Do ("click RaceOptions IncreaseDecreaseCount 20");
		Assert.Equal (12, Pref ("UCountry"));
		Assert.True (Shown ("Flag12") && !Shown ("Flag0"));
		Do ("click RaceOptions IncreaseDecreaseCountT -1", "click RaceOptions IncreaseDecreaseCountK -20");
		Assert.True (Shown ("TournamentFlag11") && Shown ("KnockoutFlag0") && !Shown ("KnockoutFlag11"));
		Assert.Equal (0, Pref ("UCountry"));
		// Mission 1 sets three laps and three rivals, while mission 4 sets both to 0.
		Do ("click RaceOptions ObjectiveM 1");
		Assert.Equal ((1, 3, 3), (Pref ("SelectedMission"), Pref ("CLap"), Pref ("COpp")));
		Do ("click RaceOptions ObjectiveM 4");
		Assert.Equal ((4, 0, 0), (Pref ("SelectedMission"), Pref ("CLap"), Pref ("COpp")));
	}
}
