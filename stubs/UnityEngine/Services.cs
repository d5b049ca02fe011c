// Stand-in of the Unity engine (not Unity): time, screen, input, the application, stored values,
// resources, the log and the Android device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Screen {
		public static int width = 800, height = 480;
		public static void SetResolution (int width, int height, bool fullscreen) {
			// Applies at once and ignores fullscreen in this stub, unlike Unity, which switches
			// when the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { None, Escape, Space, D }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Key and mouse presses count only in the frame they happen.</summary>
	public static class Input {
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static Dictionary<KeyCode, int> keysHeld = new Dictionary<KeyCode, int> ();
		internal static List<Touch> touches = new List<Touch> ();
		internal static bool mouseDown, mouseUp, mouseHeld;
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKey (KeyCode key) { return keysHeld.ContainsKey (key); }
		/// <summary>
		/// Only button 0 is modelled; any other button gives false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			if (Engine.scenes.ContainsKey (name)) {
				Engine.levelToLoad = name;
			} else {
				Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			}
		}

		public static void OpenURL (string url) {
			Debug.Log ("Application.OpenURL: " + url);
		}

		public static NetworkReachability internetReachability {
			get {
				// Reports a local network whenever any network is up; this stub never gives the
				// carrier-data value Unity can return.
				return NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { int value; return values.TryGetValue (key, out value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	/// <summary>A sprite is found as path.png in the Resources folder beside the game.</summary>
	public static class Resources {
		static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite> ();

		public static T Load<T> (string path) where T : Object {
			// Any type but Sprite gives null in this stub, unlike Unity, which loads other asset
			// types too.
			if (typeof(T) != typeof(Sprite) || !File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png"))) {
				return null;
			}
			if (!sprites.ContainsKey (path)) {
				sprites [path] = new Sprite { name = path };
			}
			return sprites [path] as T;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Handheld {
		public static void Vibrate () { Debug.Log ("Handheld.Vibrate: the device vibrates"); }
	}

	/// <summary>Stands for the Android device: each Java call is printed with its arguments.</summary>
	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public void Call (string methodName, params object[] args) {
			Debug.Log ("Android call: " + className + "." + methodName + "(" + string.Join (", ", args.Select (a => "\"" + a + "\"")) + ")");
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
	}
}
