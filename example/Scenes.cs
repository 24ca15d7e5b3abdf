using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's three scenes, built from objects carrying its scripts as the scene files would hold
// them: only the objects that the scripts look up by tag or are handed in their fields.
static class Scenes {
	public static void Register () {
		SceneManager.scenes["MainMenu"] = MainMenu;
		SceneManager.scenes["Gerag"] = Gerag;
		SceneManager.scenes["TruckSim"] = TruckSim;
	}

	static GameObject Obj (string name, bool active = true, string tag = "Untagged") {
		var o = new GameObject (name) { tag = tag };
		o.SetActive (active);
		return o;
	}

	static GameObject At (GameObject o, float x, float y, float z) {
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static T With<T> (string name, bool active = true) where T : Component, new() => Obj (name, active).AddComponent<T> ();

	static GameObject[] Objs (bool active, params string[] names) => names.Select (n => Obj (n, active)).ToArray ();

	static GameObject[] Numbered (string name, int count, bool active = false, string tag = "Untagged") =>
		Enumerable.Range (0, count).Select (i => Obj (name + i, active, tag)).ToArray ();

	static GameObject[] Under (GameObject parent, GameObject[] children) {
		foreach (GameObject child in children)
			child.transform.parent = parent.transform;
		return children;
	}

	static GameObject[] Screens (string name) {
		GameObject[] screens = Numbered (name, 5);
		screens[0].SetActive (true);
		return screens;
	}

	static Text[] Texts (string name, int count) => Numbered (name, count, true).Select (o => o.AddComponent<Text> ()).ToArray ();

	static Image[] Images (string name, int count) => Numbered (name, count, true).Select (o => o.AddComponent<Image> ()).ToArray ();

	static AudioClip[] Clips (params string[] names) => names.Select (n => new AudioClip { name = n }).ToArray ();

	// Blank flags in the order of PlayerPrefManager.GetCarsname.
	static Sprite[] Flags () => Enumerable.Range (0, 13).Select (i => new Sprite { name = PlayerPrefManager.GetCarsname (i) + " flag" }).ToArray ();

	static void MainMenu () {
		var title = With<FadeInOut> ("Title");
		title.fadePanel = With<Image> ("FadePanel");
		title.FadeObj = With<Image> ("FadeObj", false).gameObject;
		title.LoadingScreenI = Obj ("LoadingScreen");
		title.garageScreen = Obj ("GarageScreen", false);
		title.mainScreen = Obj ("MainScreen", false);
		title.tapetoStartOnoff = Obj ("TapToStart", false);
		title.Fademanager = Obj ("FadeManager");
		var music = Obj ("MenuMusic");
		music.AddComponent<AudioSource> ();
		var menu = music.AddComponent<MainMenueScripts> ();
		menu.Sounds = Clips ("click", "menu music");
		menu.Buton = Objs (false, "MusicOnButton", "MusicOffButton");
		With<ExitPanelMain> ("ExitManager").ExitPanel = Obj ("ExitPanel", false);
		With<RateShareMore> ("RateShare").RemoveAdsBatn = Obj ("RemoveAdsButton");
		var control = With<ControlType> ("Settings");
		control.Panel = Obj ("SettingPanel", false);
		control.ControlButton = Objs (false, "ButtonsControl", "AccelerometerControl", "SteeringControl");
		With<UiNavigator> ("MenuScreens").allUiScreens = Screens ("MenuScreen");
		With<StartGeragScene> ("SceneButtons");
	}

	static void Gerag () {
		var garage = Obj ("Garage");
		var upgrades = garage.AddComponent<CarsUpgrationManager> ();
		upgrades.SpeedImg = With<Image> ("SpeedBar");
		upgrades.SpeetT = With<Text> ("SpeedPrice");
		upgrades.EngineImg = With<Image> ("EngineBar");
		upgrades.EngineT = With<Text> ("EnginePrice");
		upgrades.TyreImg = With<Image> ("TyreBar");
		upgrades.TyreT = With<Text> ("TyrePrice");
		upgrades.CashT = With<Text> ("Cash");
		var select = garage.AddComponent<SelectCar> ();
		select.TruckAmount = With<Text> ("CarPrice");
		select.LockpanelOnCash = Obj ("LockPanel", false);
		select.StartButton = Obj ("StartButton", false);
		select.LockButton = Obj ("BuyButton", false);
		select.VechileNameShow = With<Text> ("CarName");
		select.Vehicle = Numbered ("GarageCar", 8, true, "Gerag").Select (o => o.Prefab ()).ToArray ();
		At (Obj ("CarStand", tag: "tPos"), 0, 0, 5);
		var sound = Obj ("GarageSound");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<GerageSound> ().Sounds = Clips ("click", "garage music");
		With<StartGeragScene> ("SceneButtons");
		var modes = Obj ("ModeMenu");
		var objective = modes.AddComponent<ObjectiveManager> ();
		objective.GameModePanels = Objs (false, "MissionPanel", "TournamentPanel", "KnockoutPanel");
		objective.ModeSeletionSelector = Objs (false, "MissionSelector", "TournamentSelector", "KnockoutSelector");
		objective.ShowWarningP = Obj ("CashWarning", false);
		modes.AddComponent<UiNavigator> ().allUiScreens = Screens ("GarageScreen");
		var loading = modes.AddComponent<LoadingScreen> ();
		loading.LoadingPanel = Obj ("LoadingPanel", false);
		loading.FreeCashPanel = Obj ("FreeCashPanel");
		var options = With<ObjectiveSelection> ("RaceOptions");
		options.LapsT = With<Text> ("Laps");
		options.OpponentT = With<Text> ("Rivals");
		options.Flags = Numbered ("Flag", 13);
		options.FlagsT = Numbered ("TournamentFlag", 13);
		options.FlagsK = Numbered ("KnockoutFlag", 13);
	}

	static void TruckSim () {
		Sprite[] flags = Flags ();
		var gm = Obj ("Brackets");
		var bracket = gm.AddComponent<TournamentManager> ();
		bracket.Cflags = flags;
		bracket.Stages = Objs (false, "Bracket1", "Bracket2", "Bracket3");
		bracket.Stage1Panel = Images ("Stage1Flag", 8);
		bracket.Stage2Panel = Images ("Stage2Flag", 4);
		bracket.stage3Panel = Images ("FinalFlag", 2);
		bracket.PositionsName = Texts ("BracketName", 3);
		bracket.Imgs = Images ("ResultFlag", 3);
		bracket.CPositionsName = Texts ("ResultName", 3);
		var knockout = gm.AddComponent<KnockoutHandler> ();
		knockout.Cflags = flags;
		knockout.Stages = Obj ("KnockoutBracket", false);
		knockout.Stage2Panel = Images ("KnockoutFlag", 4);
		knockout.PositionsName = Texts ("KnockoutName", 3);
		knockout.Imgs = Images ("PodiumFlag", 3);
		knockout.CPositionsName = Texts ("PodiumName", 3);
		knockout.WinnOver = Objs (false, "WinBadge", "LoseBadge");

		var canvas = Obj ("Canvas", tag: "Canvas");
		canvas.AddComponent<AudioSource> ();
		var score = canvas.AddComponent<ScoreUpdater> ();
		score.cashTxt = With<Text> ("Score");
		score.LapsText = With<Text> ("Lap");
		score.TyreIcon = Obj ("TyreIcon", false);
		score.Skidtext = With<Text> ("SkidCount");
		score.SkidCounter = With<Image> ("SkidBar");
		score.CrntGameText = With<Text> ("Reward");
		score.Gm = gm;
		score.Positions = Texts ("Position", 7);
		score.CDR = Numbered ("PositionRow", 6, true);
		score.Flags = Images ("PositionFlag", 8);
		score.GetFlags = flags;
		score.Sounds = Clips ("checkpoint", "lap");
		score.CheckPointShow = Obj ("CheckpointSign", false);
		var manager = Obj ("GameManager");
		manager.AddComponent<AudioSource> ();
		manager.AddComponent<HornSound> ().BackgroundMusic = new AudioClip { name = "race music" };
		manager.AddComponent<PlaymodeSound> ().Sounds = new AudioClip { name = "engine start" };
		var pause = canvas.AddComponent<PosuePanel> ();
		pause.TPanel = Obj ("NextRoundPanel", false);
		pause.KPanel = Obj ("KnockoutNextPanel", false);
		pause.EPanel = Obj ("EliminatedPanel", false);
		pause.ChampPanel = Obj ("ChampionPanel", false);
		pause.GamePlayB = Obj ("GameplayButton", false);
		pause.PausePanel = Obj ("PausePanel");
		pause.WinnLosePanel = Obj ("ResultPanel", false);
		pause.GameOverPanel = Obj ("GameOverPanel", false);
		pause.GameOver = Obj ("WinTitle");
		pause.GameLose = Obj ("LoseTitle", false);
		pause.ControlPanel = Obj ("ControlPanel", false);
		pause.MainPanel = Obj ("MenuPanel", false);
		pause.GameMang = manager;
		pause.Gm = gm;

		var level = Obj ("LevelManager", tag: "LM");
		level.AddComponent<AudioSource> ();
		var missions = level.AddComponent<MissionsManager> ();
		missions.MissionCheckPoints = new[] {
			At (Obj ("Checkpoint1", true, "Destination"), 0, 0, 200),
			At (Obj ("Checkpoint2", false, "Destination"), 200, 0, 200),
			At (Obj ("Checkpoint3", false, "Destination"), 200, 0, 0),
			At (Obj ("FinishLine", false, "FDestination"), -20, 2, 0)
		};
		missions.AiTCars = Objs (true, "MissionRivals", "TournamentRivals");
		missions.Aicars = Under (missions.AiTCars[0], Numbered ("AiCar", 6, true));
		missions.TAicars = Under (missions.AiTCars[1], Numbered ("TournamentCar", 9));
		missions.WaitCounter = With<Text> ("Counter");
		missions._Counting = Clips ("three", "two", "one", "go");

		var route = With<RCC_AIWaypointsContainer> ("Waypoints");
		foreach (var (x, z) in new[] { (0, 100), (0, 200), (100, 200), (200, 200), (200, 100), (200, 0), (100, 0), (0, 0) })
			route.waypoints.Add (At (Obj ("Waypoint" + route.waypoints.Count), x, 0, z).transform);
		var cars = new GameObject[8];
		for (int i = 0; i < cars.Length; i++) {
			var car = Obj ("PlayerCar" + i, tag: "Car");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<RCC_CarControllerV3> ().canControl = true;
			car.AddComponent<CoinCollector> ();
			car.AddComponent<PickPassangers> ();
			cars[i] = car.Prefab ();
		}
		At (Obj ("CarStart", tag: "CPos"), 0, 0, -10);
		With<CarScripts> ("CarSpawner").Vehicle = cars;

		var camera = With<RCC_Camera> ("RaceCamera");
		var loader = With<LoadingSimple> ("Loader");
		loader.LoadingPanel = Obj ("RaceLoadingPanel", false);
		loader.RcCamera = camera.gameObject;
		loader.RCanvas = canvas;
		var cameras = With<CameraMangment> ("Cameras");
		cameras.Camera1 = Obj ("Camera1");
		cameras.Camera2 = Obj ("Camera2");
		var lights = With<VechileLight> ("Lights");
		lights.Camera = camera.transform;
		lights.LightV = Obj ("VehicleLight").transform;
		lights.DirectionalLight = Obj ("DirectionalLight").transform;
		At (With<LookTowardDestination> ("Arrow").gameObject, 0, 2, 0);
		At (With<RotateAorrow> ("ArrowModel").gameObject, 0, 2, 0);
		With<MovingPlan> ("FollowPlane");
		Obj ("CarBack", tag: "CarBack");
		With<TestPause> ("SlowPause");
		With<FpsCounter> ("FpsCounter");
		With<TriggerChacking> ("TriggerCheck");
		Obj ("Obstacle", tag: "Daba");
		Obj ("Ground", tag: "Ground");
		Obj ("SideWall", tag: "SideWals");
		foreach (string name in new[] { "Passenger1", "Passenger2", "LastPassenger" }) {
			var person = Obj (name, tag: name == "LastPassenger" ? "LastPeople" : "People");
			person.AddComponent<Animator> ();
			person.AddComponent<AnimatorCont> ();
		}
		var tyres = With<TyreChange> ("TyreChange");
		tyres.Dir = Obj ("TyreDirection", false);
		tyres.checks = Obj ("TyreChecks", false);
		tyres.Damage = canvas;
		var changed = With<Tyrechanged> ("TyreChanged");
		changed.Dir = tyres.Dir;
		changed.checks = tyres.checks;
	}
}
