// Stand-in of the Unity engine (not Unity): the player loop, and the host's part, which builds the
// scenes in code and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frameTime = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static string levelToLoad;
		internal static bool building;
		internal static double time, realTime;
		static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>The objects that are not destroyed, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToList (); } }

		public static void RegisterScene (string name, Action build) { scenes [name] = build; }

		public static void LoadFirstScene (string name) { Load (name); }

		/// <summary>Runs one frame: Start, Update, coroutines, then destroys and the level load.</summary>
		public static void Frame () {
			frame++;
			time += Time.deltaTime;
			realTime += frameTime;
			List<Behaviour> scripts = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<Behaviour> ().ToList ();
			foreach (Behaviour b in scripts.Where (b => b.enabled && !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (Behaviour b in scripts.Where (b => b.enabled && b.started && b.gameObject.activeInHierarchy)) {
				Call (b, "Update");
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				GameObject go = c.owner.gameObject;
				if (go.destroyed || !go.activeInHierarchy) {
					coroutines.Remove (c);
				} else if (c.frame < frame && time >= c.resumeAt - 1e-4 && !Step (c)) {
					coroutines.Remove (c);
				}
			}
			EndFrame ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frameTime); i++) {
				Frame ();
			}
		}

		/// <summary>Holds a key for some frames; it is down only in the first.</summary>
		public static void PressKey (KeyCode key, int frames = 1) {
			Input.keysDown.Add (key);
			Input.keysHeld [key] = frames;
		}

		/// <summary>Holds a finger at a screen pixel, moving it if it is already held.</summary>
		public static void Touch (float x, float y, int fingerId = 0) {
			int i = Input.touches.FindIndex (t => t.fingerId == fingerId);
			Touch touch = new Touch { fingerId = fingerId, position = new Vector2 (x, y), phase = i < 0 ? TouchPhase.Began : TouchPhase.Moved };
			if (i < 0) {
				Input.touches.Add (touch);
			} else {
				Input.touches [i] = touch;
			}
			if (Input.touches [0].fingerId == fingerId) {
				Input.mousePosition = touch.position;
			}
		}

		/// <summary>The touch ends in the next frame and is gone after it.</summary>
		public static void Lift (int fingerId = 0) {
			int i = Input.touches.FindIndex (t => t.fingerId == fingerId);
			if (i >= 0) {
				Touch touch = Input.touches [i];
				touch.phase = TouchPhase.Ended;
				Input.touches [i] = touch;
			}
		}

		/// <summary>Holds the mouse button at a screen pixel; it is down in the first frame.</summary>
		public static void Mouse (float x, float y) {
			Input.mouseDown = !Input.mouseHeld;
			Input.mouseHeld = true;
			Input.mousePosition = new Vector3 (x, y, 0);
		}

		public static void MouseUp () {
			Input.mouseUp = Input.mouseHeld;
			Input.mouseHeld = false;
		}

		/// <summary>Sends a message such as OnApplicationPause to every script.</summary>
		public static void SendToAll (string message, object value) {
			foreach (GameObject o in objects.ToList ()) {
				o.SendMessage (message, value);
			}
		}

		public static void Reset () {
			objects.Clear ();
			scenes.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.keysDown.Clear ();
			Input.keysHeld.Clear ();
			Input.touches.Clear ();
			Input.mouseDown = Input.mouseUp = Input.mouseHeld = false;
			Input.mousePosition = Vector3.zero;
			levelToLoad = null;
			Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.Android;
			Screen.SetResolution (800, 480, true);
			Time.timeScale = 1;
			time = realTime = frame = 0;
		}

		static void EndFrame () {
			foreach (Object o in destroyQueue.ToList ()) {
				if (o is GameObject) {
					Remove ((GameObject)o);
				} else if (o is Component) {
					((Component)o).gameObject.components.Remove ((Component)o);
				}
			}
			destroyQueue.Clear ();
			Input.keysDown.Clear ();
			foreach (KeyCode key in Input.keysHeld.Keys.ToList ()) {
				if (--Input.keysHeld [key] <= 0) {
					Input.keysHeld.Remove (key);
				}
			}
			Input.touches.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < Input.touches.Count; i++) {
				Touch touch = Input.touches [i];
				touch.phase = TouchPhase.Stationary;
				Input.touches [i] = touch;
			}
			Input.mouseDown = Input.mouseUp = false;
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.kept).ToList ()) {
					Remove (o);
				}
				Load (name);
			}
		}

		static void Remove (GameObject o) {
			foreach (Transform child in o.transform.Children ().ToList ()) {
				Remove (child.gameObject);
			}
			o.destroyed = true;
			o.transform.parent = null;
			objects.Remove (o);
		}

		/// <summary>Builds the scene whole, then Awake runs on every script of its active objects.</summary>
		static void Load (string name) {
			building = true;
			scenes [name] ();
			building = false;
			Application.loadedLevelName = name;
			foreach (GameObject o in objects.ToList ()) {
				Awaken (o);
			}
		}

		internal static void Awaken (GameObject o) {
			if (!o.activeInHierarchy) {
				return;
			}
			foreach (Component c in o.components.ToList ()) {
				if (!c.awoken) {
					c.awoken = true;
					Call (c, "Awake");
				}
			}
			foreach (Transform child in o.transform.Children ().ToList ()) {
				Awaken (child.gameObject);
			}
		}

		/// <summary>Advances a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step (Coroutine c) {
			bool more = Guard (() => c.routine.MoveNext ());
			WaitForSeconds wait = more ? c.routine.Current as WaitForSeconds : null;
			c.frame = frame;
			c.resumeAt = wait == null ? 0 : time + wait.seconds;
			return more;
		}

		/// <summary>Calls a script's method by name, public or not, if it has one.</summary>
		internal static void Call (Component c, string name, object value = null) {
			string key = c.GetType ().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = methods [key] = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null) {
				object[] args = method.GetParameters ().Length == 0 ? null : new object[] { value };
				Guard (() => { method.Invoke (c, args); return true; });
			}
		}

		/// <summary>An exception in a script is printed, as Unity logs it, and the loop goes on.</summary>
		public static bool Guard (Func<bool> call) {
			try {
				return call ();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Debug.Log (inner.GetType ().Name + ": " + inner.Message + "\n" + (inner.StackTrace ?? "").Split ('\n') [0].Trim ());
				return false;
			}
		}
	}
}
