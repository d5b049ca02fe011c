/*
 * Drives the game from standard input as a text script. Main may set the platform, loads the menu
 * scene, then passes each line to Command until input runs out or a quit line returns false.
 * Command splits the line, turns the first word into an Engine input call or an action on an
 * object found by name, and then runs one frame. The wait, show and unknown-word cases return
 * before that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: registers the scenes, loads the main menu and reads commands, one a line, running a
/// frame after each. An optional argument names the platform (Android, IPhonePlayer, WindowsPlayer).
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		if (args.Length > 0) {
			// Enum.Parse needs the exact member name; an unknown platform name throws before any
			// scene is built.
			Application.platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), args [0]);
		}
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && Command (line)) {
		}
		// Also reached when input simply runs out, so scripts get OnApplicationQuit in that case
		// too.
		Command ("quit");
	}

	public static void Start () {
		Scenes.Register ();
		Engine.LoadFirstScene ("MainMenu");
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>Carries out one command; false once the game quits.</summary>
	public static bool Command (string line) {
		// Runs of spaces give no empty words, so "touch  10 20" still has three words. A blank
		// line does nothing and runs no frame.
		string[] words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		string rest = string.Join (" ", words.Skip (1));
		switch (words [0]) {
		case "click":
			Click (rest);
			break;
		case "key":
			Engine.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), rest));
			break;
		case "touch":
			// Exactly two numbers hold or move the finger at that pixel; any other count, such as
			// a bare touch, lifts it.
			if (words.Length == 3) {
				Engine.Touch (Number (words [1]), Number (words [2]));
			} else {
				Engine.Lift ();
			}
			break;
		case "mouse":
			if (words.Length == 3) {
				Engine.Mouse (Number (words [1]), Number (words [2]));
			} else {
				Engine.MouseUp ();
			}
			break;
		case "enter":
			Enter (words [1], words [2]);
			break;
		case "wait":
			// For example, "wait 1" runs Math.Round(1 / (1/30)) = 30 frames and returns early, so
			// no extra frame follows.
			Engine.Run (Number (rest));
			return true;
		case "show":
			Show ();
			return true;
		case "pause":
		case "resume":
			// Sends true for pause and false for resume.
			Engine.SendToAll ("OnApplicationPause", words [0] == "pause");
			break;
		case "quit":
			Engine.SendToAll ("OnApplicationQuit", null);
			return false;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			return true;
		}
		// The frame lets Update see the input just set before EndFrame clears its one-frame down
		// state.
		Engine.Frame ();
		return true;
	}

	/// <summary>Presses the button on the active object of that name, when it is interactable.</summary>
	static void Click (string name) {
		GameObject o = GameObject.Find (name);
		Button button = o == null ? null : o.GetComponent<Button> ();
		if (button == null) {
			Console.WriteLine ("no active button " + name);
		} else if (!button.interactable) {
			Console.WriteLine (name + " is not interactable");
		} else {
			// Guard prints an exception thrown by a listener, and the command still gets its
			// frame.
			Engine.Guard (() => { button.onClick.Invoke (); return true; });
		}
	}

	/// <summary>The physics' part: OTHER's collider enters TRIGGER.</summary>
	static void Enter (string trigger, string other) {
		GameObject t = GameObject.Find (trigger), o = GameObject.Find (other);
		if (t == null || o == null) {
			Console.WriteLine ("no active object " + (t == null ? trigger : other));
		} else {
			t.SendMessage ("OnTriggerEnter", o.GetComponent<Collider> ());
		}
	}

	/// <summary>Lists the active objects, indented by hierarchy.</summary>
	static void Show () {
		// Only roots start a walk; the recursive Show stops at an inactive object, which hides its
		// whole subtree.
		foreach (GameObject o in Engine.Objects.Where (o => o.transform.parent == null)) {
			Show (o.transform, "");
		}
	}

	static void Show (Transform t, string indent) {
		if (!t.gameObject.activeSelf) {
			return;
		}
		string line = indent + t.gameObject.name + " " + t.position;
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		Button button = t.GetComponent<Button> ();
		Camera camera = t.GetComponent<Camera> ();
		Animation animation = t.GetComponent<Animation> ();
		if (text != null) {
			line += " text \"" + text.text + "\"";
		}
		if (image != null) {
			line += " sprite " + (image.sprite == null ? "none" : image.sprite.name) + " alpha " + image.color.a.ToString (CultureInfo.InvariantCulture);
		}
		if (button != null) {
			line += button.interactable ? " interactable" : " not interactable";
		}
		if (camera != null) {
			line += camera.enabled ? " camera on" : " camera off";
		}
		foreach (AudioSource source in t.gameObject.GetComponents<AudioSource> ().Where (s => s.isPlaying)) {
			line += " playing " + source.clip.name;
		}
		if (animation != null && animation.playing != null) {
			line += " clip " + animation.playing;
		}
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++) {
			Show (t.GetChild (i), indent + "  ");
		}
	}
}
