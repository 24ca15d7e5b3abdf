using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scenes on a fresh host, as a player would.
public abstract class Play {
	protected readonly Host host = new Host ();

	protected void Load (string scene, params (string key, int value)[] prefs) {
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		host.Load (scene);
	}

	protected void Do (params string[] commands) {
		foreach (string command in commands)
			host.Run (command);
	}

	// One lap: the three checkpoints, then the finish line.
	protected void Race (int laps) {
		for (int i = 0; i < laps; i++)
			Do ("touch Car Checkpoint1", "touch Car Checkpoint2", "touch Car Checkpoint3", "touch Car FinishLine");
	}

	protected bool Shown (string name) => host.Find (name) != null;
	protected T Get<T> (string name) => host.Find (name).GetComponent<T> ();
	protected string Text (string name) => Get<Text> (name).text;
	protected static int Pref (string key) => PlayerPrefs.GetInt (key);
}
