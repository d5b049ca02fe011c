// Stand-in of the Unity engine (not Unity): objects, components and transforms, in plain form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			if (obj != null) {
				Engine.destroyQueue.Add (obj);
			}
		}

		public static void DontDestroyOnLoad (Object obj) {
			// A component passed here is ignored in this stub, unlike Unity, which keeps that
			// component's game object and its whole hierarchy.
			GameObject go = obj as GameObject;
			if (go != null) {
				go.transform.root.gameObject.kept = true;
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		/// <summary>An object that becomes active for the first time gets its Awake then.</summary>
		public void SetActive (bool value) {
			active = value;
			if (value && !Engine.building) {
				Engine.Awaken (this);
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Add (new T ());
		}

		/// <summary>The legacy form: the component type by its name.</summary>
		public Component AddComponent (string typeName) {
			Type type = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ())
				.FirstOrDefault (t => t.Name == typeName && typeof(Component).IsAssignableFrom (t));
			return Add ((Component)Activator.CreateInstance (type));
		}

		Component Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (!Engine.building) {
				Engine.Awaken (this);
			}
			return component;
		}

		/// <summary>Finds only objects active in the hierarchy and not destroyed.</summary>
		public static GameObject Find (string name) {
			// A name with a slash is matched only as a whole name here, unlike Unity, which treats
			// it as a path through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls that method, public or not, on each script of this object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToList ()) {
				if (c is MonoBehaviour) {
					Engine.Call (c, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine at once up to its first yield, as Unity does.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Engine.Step (c)) {
				Engine.coroutines.Add (c);
			}
			return c;
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>
	/// Rotation is kept as Euler angles in degrees; directions follow from them as in Unity
	/// (z, then x, then y; forward at zero is +z). A child's position is its parent's plus its
	/// localPosition.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// The parent's rotation and scale are ignored here, unlike Unity, where the world
			// position applies both to localPosition.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		/// <summary>
		/// Adds the angles straight onto eulerAngles in this stub, unlike Unity, which composes the
		/// rotation in local space, so results differ once more than one axis turns.
		/// </summary>
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 (-Degrees (Math.Atan2 (d.y, flat)), Degrees (Math.Atan2 (d.x, d.z)), 0);
		}

		static float Degrees (double radians) { return (float)(radians * 180 / Math.PI); }

		public Vector3 forward { get { return TransformDirection (Vector3.forward); } }
		public Vector3 right { get { return TransformDirection (Vector3.right); } }
		public Vector3 up { get { return TransformDirection (Vector3.up); } }

		public Vector3 TransformDirection (Vector3 v) {
			double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
			double vx = v.x * Math.Cos (z) - v.y * Math.Sin (z), vy = v.x * Math.Sin (z) + v.y * Math.Cos (z), vz = v.z;
			double wy = vy * Math.Cos (x) - vz * Math.Sin (x), wz = vy * Math.Sin (x) + vz * Math.Cos (x);
			return new Vector3 ((float)(vx * Math.Cos (y) + wz * Math.Sin (y)), (float)wy, (float)(-vx * Math.Sin (y) + wz * Math.Cos (y)));
		}

		internal IEnumerable<Transform> Children () { return children; }
	}
}
