/*
 * Plays the race scene step by step: spawning and countdown, checkpoints and laps, standings,
 * results and rewards, and the tournament and knockout brackets. It also covers pause and restart,
 * in-race hazards, cameras, lights, sounds and helpers. Time advances only through wait commands,
 * and contacts, moves and clicks are sent as commands. Each assert therefore pins when, and after
 * which event, a change shows. Several tests reload the scene with other prefs to reach a second
 * branch.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckSimTests : Play {
	/// <summary>
	/// Constraints of a car held in place, with rotation and all three position axes frozen.
	/// </summary>
	const RigidbodyConstraints Frozen = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

	[Fact]
	public void PlayerCar () {
		// SelectedCar 5 spawns car 5's clone at CPos.
		Load ("TruckSim", ("SelectedCar", 5));
		GameObject car = host.Find ("Car");
		Assert.Equal ("PlayerCar5(Clone)", car.name);
		Assert.Equal (host.Find ("CPos").transform.position, car.transform.position);
	}

	[Fact]
	public void RaceStart () {
		// Three rivals spawn AiCar0 to AiCar2 with the mission rival set, not the tournament one.
		Load ("TruckSim", ("COpp", 3));
		Assert.True (Shown ("AiCar2") && Shown ("MissionRivals"));
		Assert.False (Shown ("AiCar3") || Shown ("TournamentRivals"));
		var car = Get<RCC_CarControllerV3> ("Car");
		// The engine starts between 3.4 and 3.6 seconds after load.
		Do ("wait 3.4");
		Assert.False (car.engineRunning);
		Do ("wait 0.2");
		Assert.True (car.engineRunning);
		// The counter shows 3, 2, 1 and Go at 4.1, 5.1, 6.1 and 7.1 seconds and is blank by 7.8,
		// with one spoken clip per step.
		foreach (string count in new[] { "3", "2", "1", "Go" }) {
			Do ("wait 0.5");
			Assert.Equal (count, Text ("Counter"));
			Do ("wait 0.5");
		}
		Do ("wait 0.2");
		Assert.Equal ("", Text ("Counter"));
		Assert.Equal ("three two one go", string.Join (" ", Get<AudioSource> ("LevelManager").oneShots.Select (c => c.name)));
		// Mode 1 spawns tournament cars in place of the AI cars.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		host.Load ("TruckSim");
		Assert.True (Shown ("TournamentCar0") && !Shown ("AiCar0"));
	}

	[Fact]
	public void RaceProgress () {
		Load ("TruckSim", ("CLap", 2), ("COpp", 2));
		// The first checkpoint sets the lap text to 1/2, plays the checkpoint clip and shows a
		// sign for under 1.6 seconds. It then hands over to the next checkpoint.
		Do ("wait 0.1", "touch Car Checkpoint1");
		var sound = Get<AudioSource> ("Canvas");
		Assert.Equal ("1/2", Text ("Lap"));
		Assert.Equal ("checkpoint", sound.oneShots.Last ().name);
		Assert.True (Shown ("CheckpointSign") && Shown ("Checkpoint2") && !Shown ("Checkpoint1"));
		Do ("wait 1.6");
		Assert.False (Shown ("CheckpointSign"));
		// Finishing the lap plays the lap clip and advances to 2/2. It also reactivates the first
		// checkpoint and hides the finish line.
		Do ("touch Car Checkpoint2", "touch Car Checkpoint3", "touch Car FinishLine");
		Assert.Equal ("lap", sound.oneShots.Last ().name);
		Assert.Equal ("2/2", Text ("Lap"));
		Assert.True (Shown ("Checkpoint1") && !Shown ("FinishLine"));
		// Moving the player ahead puts it first, over Australia. Rusia's report of 3 waypoints
		// then ranks it first, and its flag sprite follows.
		Do ("move Car 0 0 100", "wait 0.1");
		Assert.Equal (("1 : Japan (P)", "2 : Australia"), (Text ("Position0"), Text ("Position1")));
		Do ("click Car CarsPositioning 3 Rusia");
		Assert.Equal (("1 : Rusia", "2 : Japan (P)", "3 : Australia"), (Text ("Position0"), Text ("Position1"), Text ("Position2")));
		Assert.Equal ("Rusia flag", Get<Image> ("PositionFlag0").sprite.name);
	}

	[Fact]
	public void RaceEndAndReward () {
		Load ("TruckSim", ("CLap", 1), ("COpp", 2), ("CurrentCash", 50), ("UCountry", 9));
		// UCountry 9 names the player Pakistan. With Rusia ahead, the player finishes second and
		// the 50 cash becomes 250.
		Do ("move Car 0 0 100", "wait 0.1", "click Car CarsPositioning 5 Rusia");
		Race (1);
		// The car is frozen between 0.4 and 0.6 seconds after the finish line.
		Do ("wait 0.4");
		Assert.Equal (RigidbodyConstraints.None, Get<Rigidbody> ("Car").constraints);
		Do ("wait 0.2");
		Assert.Equal (Frozen, Get<Rigidbody> ("Car").constraints);
		Assert.Equal (250, Pref ("CurrentCash"));
		Assert.Equal ("+ 200", Text ("Reward"));
		Assert.Equal ("Rusia Pakistan (P) Australia", string.Join (" ", new[] { 0, 1, 2 }.Select (i => Text ("PodiumName" + i))));
		Assert.Equal ("Pakistan flag", Get<Image> ("PodiumFlag1").sprite.name);
		Assert.True (Shown ("ResultPanel") && Shown ("WinBadge") && !Shown ("LoseBadge"));

		host.Load ("TruckSim");
		// Two rival finish reports end the race without the player crossing the line, again adding
		// 200 and freezing the car.
		Do ("wait 0.1", "click Car WinnCarsPos", "click Car WinnCarsPos", "wait 0.6");
		Assert.Equal (Frozen, Get<Rigidbody> ("Car").constraints);
		Assert.Equal (450, Pref ("CurrentCash"));

		host.Load ("TruckSim");
		// Touching the ground removes it and ends the race as a loss, leaving cash at 450.
		Do ("wait 0.1", "touch Car Ground", "wait 0.1");
		Assert.False (Shown ("Ground"));
		Assert.True (Shown ("GameOverPanel") && Shown ("LoseTitle") && !Shown ("WinTitle"));
		Assert.Equal (450, Pref ("CurrentCash"));
	}

	[Fact]
	public void Tournament () {
		Load ("Gerag");
		// Country 10 is chosen on the tournament selector and mode 1 starts, so the race scene
		// holds five tournament cars.
		Do ("wait 0.1", "click RaceOptions IncreaseDecreaseCountT 10", "click ModeMenu TournamentSelection 1", "wait 3.1");
		Assert.True (Shown ("TournamentRivals") && Shown ("TournamentCar4") && !Shown ("TournamentCar5"));
		Race (2);
		Do ("wait 0.6");
		// Winning the two-lap first stage opens bracket 1, with India in the fourth stage flag and
		// USA in BracketName1.
		Assert.True (Shown ("NextRoundPanel") && Shown ("Bracket1"));
		Assert.Equal ((1, 0, 1, 2), (Pref ("SelectedStage"), Pref ("TIstCar"), Pref ("T2ndCar"), Pref ("T3rdCar")));
		Assert.Equal ("India flag", Get<Image> ("Stage1Flag3").sprite.name);
		Assert.Equal ("USA", Text ("BracketName1"));
		// Each restart reloads the same mode with three rivals, and each win advances
		// SelectedStage by one.
		for (int stage = 1; stage < 3; stage++) {
			Do ("click Loader Restart", "wait 1.3");
			Assert.Equal (3, Pref ("COpp"));
			Race (2);
			Do ("wait 0.6");
			Assert.True (Shown ("NextRoundPanel") && Shown ("Bracket" + (stage + 1)));
			Assert.Equal (stage + 1, Pref ("SelectedStage"));
		}
		Assert.Equal ("India flag", Get<Image> ("FinalFlag0").sprite.name);
		// The final runs against one car, and moving ahead first wins it for 400.
		Do ("click Loader Restart", "wait 1.3", "move Car 0 0 100", "wait 0.1");
		Assert.True (Shown ("TournamentCar0") && !Shown ("TournamentCar1"));
		int cash = Pref ("CurrentCash");
		Race (2);
		Do ("wait 0.6");
		Assert.True (Shown ("ChampionPanel"));
		Assert.Equal ("India", Text ("ResultName0"));
		Assert.Equal (cash + 400, Pref ("CurrentCash"));
		// Without the forward move the player is not first, and the same final ends in
		// elimination.
		Do ("click Loader Restart", "wait 1.3");
		Race (2);
		Do ("wait 0.6");
		Assert.True (Shown ("EliminatedPanel") && !Shown ("ChampionPanel"));
	}

	[Fact]
	public void Knockout () {
		Load ("Gerag", ("SelectedStage", 1));
		// Stage 1 was preset, yet after one race the stage reads 1, so knockout play started at
		// stage 0 with one lap and five rivals.
		Do ("wait 0.1", "click RaceOptions IncreaseDecreaseCountK 10", "click ModeMenu TournamentSelection 2", "wait 3.1");
		Assert.Equal ((1, 5), (Pref ("CLap"), Pref ("COpp")));
		Race (1);
		Do ("wait 0.6");
		Assert.True (Shown ("KnockoutNextPanel") && Shown ("KnockoutBracket"));
		Assert.Equal ((1, 0), (Pref ("SelectedStage"), Pref ("TIstCar")));
		Assert.Equal ("India flag", Get<Image> ("KnockoutFlag3").sprite.name);
		// The knockout final pays 400 for first place and eliminates the player on a rerun without
		// the move.
		Do ("click Loader Restart", "wait 1.3", "move Car 0 0 100", "wait 0.1");
		int cash = Pref ("CurrentCash");
		Race (2);
		Do ("wait 0.6");
		Assert.True (Shown ("ChampionPanel"));
		Assert.Equal (cash + 400, Pref ("CurrentCash"));
		Do ("click Loader Restart", "wait 1.3");
		Race (2);
		Do ("wait 0.6");
		Assert.True (Shown ("EliminatedPanel"));
	}

	[Fact]
	public void SkidScore () {
		Load ("TruckSim", ("CLap", 1), ("COpp", 2));
		Do ("wait 0.1");
		// 1250 skid calls show as 0 until the score refreshes between 1.9 and 2.1 seconds later,
		// then as 2.
		for (int i = 0; i < 1250; i++)
			Do ("click Canvas AddSkidMarkScore");
		Do ("wait 1.9");
		Assert.Equal ("0", Text ("Score"));
		Do ("wait 0.2");
		Assert.Equal ("2", Text ("Score"));
		Do ("move Car 0 0 100", "wait 0.1");
		Race (1);
		Do ("wait 0.6");
		Assert.Equal ("+ 302", Text ("Reward"));
	}

	[Fact]
	public void PauseAndResultMenu () {
		Load ("TruckSim");
		// The gameplay button appears between 10.9 and 11.1 seconds.
		Do ("wait 10.9");
		Assert.False (Shown ("GameplayButton"));
		Do ("wait 0.2");
		Assert.True (Shown ("GameplayButton"));
		var music = Get<AudioSource> ("GameManager");
		int ads = AdsManager.Instance.asked.Count;
		// Two Escape presses leave the pause menu open with the music muted and one ad asked for.
		Do ("key Escape", "key Escape");
		Assert.True (Shown ("MenuPanel") && music.mute);
		Assert.Equal (ads + 1, AdsManager.Instance.asked.Count);
		Do ("click Canvas ShowControlPanel");
		Assert.True (Shown ("ControlPanel"));
		// Closing both panels unmutes the music and stores ChangeControl 1.
		Do ("click Canvas BackToPausePanel", "click Canvas BackButtonClick");
		Assert.False (Shown ("ControlPanel") || Shown ("MenuPanel") || music.mute);
		Assert.Equal (1, Pref ("ChangeControl"));
		host.Find ("Car").transform.eulerAngles = new Vector3 (30, 90, 10);
		// Reset keeps the 90 heading and zeroes the tilt.
		Do ("click Canvas ResetCarButton");
		Assert.Equal (new Vector3 (0, 90, 0), host.Find ("Car").transform.eulerAngles);
		// A ground contact opens game over within 0.5 seconds and asks for a second ad.
		Do ("touch Car Ground", "wait 0.5");
		Assert.True (Shown ("MenuPanel") && Shown ("GameOverPanel") && music.mute);
		Assert.Equal (ads + 2, AdsManager.Instance.asked.Count);
	}

	[Fact]
	public void RestartAndBackToGarage () {
		Load ("TruckSim");
		// Pause true stops time after about a second, so the restart below runs at time scale 0.
		Do ("wait 0.1", "key Escape", "click SlowPause Pause true", "wait 1.1");
		GameObject camera = host.Find ("RaceCamera"), menu = host.Find ("MenuPanel");
		Do ("click Loader Restart");
		Assert.True (Shown ("RaceLoadingPanel") && Handheld.indicator && Time.timeScale == 0);
		// The reload comes between 1.18 and 1.2 seconds later. By then the old camera is
		// destroyed, the menu is inactive, the indicator is off and time scale is back to 1.
		Do ("wait 1.18");
		Assert.True (Shown ("RaceLoadingPanel"));
		Do ("wait 0.02");
		Assert.False (camera || menu.activeSelf || Handheld.indicator || Shown ("RaceLoadingPanel"));
		Assert.Equal (1, Time.timeScale);
		// GoToMain likewise waits about 1.2 seconds before the garage loads.
		Do ("click SlowPause Pause true", "wait 1.1", "click Loader GoToMain", "wait 1.18");
		Assert.True (Shown ("Canvas"));
		Do ("wait 0.02");
		Assert.True (Shown ("Garage") && Time.timeScale == 1);
	}

	[Fact]
	public void Obstacle () {
		Load ("TruckSim");
		// An obstacle hit removes the obstacle, stops and freezes the car, and makes passenger 1
		// crouch. Five seconds later the car drives again and passenger 2 is not crouching.
		Do ("wait 4", "touch Car Obstacle", "wait 0.02");
		var engine = Get<RCC_CarControllerV3> ("Car");
		Assert.False (Shown ("Obstacle") || engine.engineRunning);
		Assert.Equal (Frozen, Get<Rigidbody> ("Car").constraints);
		Assert.True (Get<Animator> ("Passenger1").GetBool ("Crouch"));
		Do ("wait 5");
		Assert.True (engine.engineRunning);
		Assert.Equal (RigidbodyConstraints.None, Get<Rigidbody> ("Car").constraints);
		Assert.False (Get<Animator> ("Passenger2").GetBool ("Crouch"));
	}

	[Fact]
	public void Passengers () {
		Load ("TruckSim");
		// Passenger 1 leaves without stopping the engine, while the last passenger stops it.
		Do ("wait 4", "touch Car Passenger1", "wait 0.02");
		Assert.False (Shown ("Passenger1"));
		Assert.True (Get<RCC_CarControllerV3> ("Car").engineRunning);
		Do ("touch Car LastPassenger", "wait 0.02");
		Assert.False (Shown ("LastPassenger") || Get<RCC_CarControllerV3> ("Car").engineRunning);
	}

	[Fact]
	public void TyreChange () {
		Load ("TruckSim");
		// Touching the tyre-change spot hides it and, by 12.9 seconds in, shows the direction,
		// checks and icon.
		Do ("wait 0.1", "touch Car TyreChange", "wait 12.8");
		Assert.True (Shown ("TyreDirection") && Shown ("TyreChecks") && Shown ("TyreIcon") && !Shown ("TyreChange"));
		Do ("wait 0.3", "touch Car TyreChanged", "wait 0.02");
		Assert.False (Shown ("TyreIcon") || Shown ("TyreDirection") || Shown ("TyreChecks") || Shown ("TyreChanged"));
	}

	[Fact]
	public void RaceSound () {
		// BgMusic 1 keeps the race music off, while 0 starts it looping.
		Load ("TruckSim", ("BgMusic", 1));
		Do ("wait 0.1");
		Assert.False (Get<AudioSource> ("GameManager").isPlaying);
		PlayerPrefs.SetInt ("BgMusic", 0);
		host.Load ("TruckSim");
		Do ("wait 0.1", "click GameManager SoundOnOF");
		var sound = Get<AudioSource> ("GameManager");
		Assert.True (sound.isPlaying && sound.loop && sound.mute);
		Assert.Equal ("race music", sound.clip.name);
		// Four engine starts after unmuting give two engine clips, none of them from the first
		// start.
		Do ("click GameManager SoundOnOF", "click GameManager EngineStart");
		Assert.False (sound.mute);
		Assert.Empty (sound.oneShots);
		Do ("click GameManager EngineStart", "click GameManager EngineStart", "click GameManager EngineStart");
		Assert.Equal (2, sound.oneShots.Count (c => c.name == "engine start"));
	}

	[Fact]
	public void DirectionArrow () {
		Load ("TruckSim");
		Do ("wait 1.2");
		Transform arrow = host.Find ("Arrow").transform, model = host.Find ("ArrowModel").transform;
		// At 1.2 s the arrow faces 0 and its model sits at height 2, tilted 9.6; by 1.8 s the
		// model is at 2.75.
		Assert.Equal (0, arrow.eulerAngles.y, 2);
		Assert.Equal (2, model.position.y, 4);
		Assert.Equal (9.6f, model.eulerAngles.z, 2);
		Do ("wait 0.6");
		Assert.Equal (2.75f, model.position.y, 4);
		// The arrow turns to 45 after checkpoint 1, to 270 after checkpoint 3 and back to 0 after
		// the finish line.
		Do ("touch Car Checkpoint1", "wait 0.04");
		Assert.Equal ("(0.41, 45, 0)", arrow.eulerAngles.ToString ());
		Do ("touch Car Checkpoint2", "touch Car Checkpoint3", "wait 0.04");
		Assert.Equal (270, arrow.eulerAngles.y, 2);
		Do ("touch Car FinishLine", "wait 0.04");
		Assert.Equal (0, arrow.eulerAngles.y, 2);
	}

	[Fact]
	public void CamerasAndLights () {
		Load ("TruckSim");
		Do ("wait 3.9");
		// Camera 1 gives way to camera 2 between 3.9 and 4.12 s. The vehicle light sits 1 above
		// the camera and the directional light 80 above it.
		Assert.True (Shown ("Camera1"));
		Do ("wait 0.2", "move RaceCamera 10 5 20", "wait 0.02");
		Assert.True (Shown ("Camera2") && !Shown ("Camera1"));
		Assert.Equal (new Vector3 (10, 6, 20), host.Find ("VehicleLight").transform.position);
		Assert.Equal (new Vector3 (10, 85, 20), host.Find ("DirectionalLight").transform.position);
	}

	[Fact]
	public void FollowPlane () {
		Load ("TruckSim");
		Transform plane = host.Find ("FollowPlane").transform;
		// The plane holds (0, 0, -10) at 3.1 s and reaches the car's (100, 0, -10) and 90 heading
		// by 6.2 s.
		Do ("wait 0.1", "move Car 100 0 -10");
		host.Find ("Car").transform.eulerAngles = new Vector3 (0, 90, 0);
		Do ("wait 3");
		Assert.Equal (new Vector3 (0, 0, -10), plane.position);
		Do ("wait 3.1");
		Assert.Equal (new Vector3 (100, 0, -10), plane.position);
		Assert.Equal (90, plane.eulerAngles.y, 2);
		// A CarBack contact moves the plane within 0.12 s. A second contact within 4.8 s of the
		// first is ignored, while one 5.2 s later is taken.
		Do ("stay FollowPlane CarBack", "move Car 100 0 0", "wait 0.12");
		Assert.Equal (new Vector3 (100, 0, 30), plane.position);
		Do ("stay FollowPlane CarBack", "move Car 300 0 0", "wait 4.8");
		Assert.Equal (new Vector3 (100, 0, 30), plane.position);
		Do ("wait 0.4", "stay FollowPlane CarBack", "move Car 290 0 0", "wait 0.12");
		Assert.Equal (new Vector3 (250, 0, 0), plane.position);
	}

	[Fact]
	public void SlowPause () {
		Load ("TruckSim");
		// Pause true stops time between 0.9 and 1.1 s. Pause false restores it, and given before
		// the stop it cancels the stop.
		Do ("click SlowPause Pause true", "wait 0.9");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Do ("click SlowPause Pause false");
		Assert.Equal (1, Time.timeScale);
		Do ("click SlowPause Pause true", "wait 0.5", "click SlowPause Pause false", "wait 0.6");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FrameCounter () {
		Load ("TruckSim");
		Do ("wait 2");
		// 20 ms a frame is 1000 / 20 = 50 frames a second.
		Assert.Contains ("20.0 ms (50 fps)", GUI.labels);
	}

	[Fact]
	public void TriggerLog () {
		Load ("TruckSim");
		var log = new StringWriter ();
		Console.SetOut (log);
		// These three stay contacts log only two lines.
		Do ("stay TriggerCheck Obstacle", "stay TriggerCheck SideWall", "stay TriggerCheck Ground");
		Assert.Equal ("Daba\nGola\n", log.ToString ());
	}
}
