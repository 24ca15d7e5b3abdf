using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part: runs frames of a fixed step and turns typed commands into button presses,
// held keys, moves and trigger contacts.
public class Host {
	public const float Step = 0.02f;

	public Host () {
		Engine.Reset ();
		Scenes.Register ();
	}

	public bool Quit => Application.quit;

	// Loads a scene and runs the frame at whose end it is built.
	public void Load (string scene) {
		SceneManager.LoadScene (scene);
		Engine.Frame (Step);
	}

	// An active object by name, else by tag.
	public GameObject Find (string name) => Engine.Live ().FirstOrDefault (o => o.name == name) ?? GameObject.FindGameObjectWithTag (name);

	public void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault ()) {
			case null:
				break;
			case "click":
				Click (Needed (w[1]), w[2], w.Skip (3).ToArray ());
				break;
			case "key":
				Input.held.Add (Enum.Parse<KeyCode> (w[1]));
				Engine.Frame (Step);
				break;
			case "wait":
				for (int i = (int)Math.Round (Number (w[1]) / Step); i > 0 && !Quit; i--)
					Engine.Frame (Step);
				break;
			case "move":
				Needed (w[1]).transform.position = new Vector3 (Number (w[2]), Number (w[3]), Number (w[4]));
				break;
			case "touch":
			case "stay":
				Engine.Touch (Needed (w[1]), Needed (w[2]), w[0] == "stay");
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("unknown command: " + w[0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ((e.InnerException ?? e).Message);
		}
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	GameObject Needed (string name) => Find (name) ?? throw new ArgumentException ("no active object " + name);

	// A button press: the public method of a script on the object, the words converted to its
	// parameters; the words past the last parameter join it ("South Africa").
	static void Click (GameObject o, string method, string[] words) {
		foreach (Component c in o.components) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null)
				continue;
			ParameterInfo[] p = m.GetParameters ();
			if (p.Length > 0 && words.Length > p.Length)
				words = words.Take (p.Length - 1).Append (string.Join (" ", words.Skip (p.Length - 1))).ToArray ();
			m.Invoke (c, p.Select ((q, i) => Convert.ChangeType (words[i], q.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			return;
		}
		throw new MissingMethodException ("no method " + method + " on " + o.name);
	}

	static void Show () {
		foreach (GameObject o in Engine.Live ())
			Console.WriteLine (o.name + string.Concat (o.components.Select (Describe)));
		foreach (string label in GUI.labels)
			Console.WriteLine ("label: " + label);
		Console.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.store.Select (p => p.Key + "=" + p.Value)));
	}

	static string Describe (Component c) => c switch {
		Transform t => (t.position.magnitude > 0 ? " at " + t.position : "") + (t.rotation.w < 1 ? " turned " + t.eulerAngles : ""),
		Text t => " text \"" + t.text + "\"",
		Image i => " image " + i.sprite?.name + " fill " + i.fillAmount + (i.fadeTime > 0 ? " fading to " + i.fadeTo + " over " + i.fadeTime + " s" : ""),
		AudioSource a => " sound " + a.clip?.name + (a.isPlaying ? " playing" : "") + (a.loop ? " looped" : "") + (a.mute ? " muted" : "")
			+ (a.oneShots.Count > 0 ? " one-shots " + string.Join (" ", a.oneShots.Select (s => s.name)) : ""),
		Animator n => n.GetBool ("Crouch") ? " crouching" : " standing",
		RCC_CarControllerV3 r => r.engineRunning ? " engine running" : " engine off",
		Rigidbody b => " constraints " + b.constraints,
		_ => ""
	};
}
