// Stand-in of the Unity engine (not Unity): the UI components and the click event.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	/// <summary>
	/// This stub has no RemoveListener or RemoveAllListeners, unlike Unity's UnityEvent.
	/// </summary>
	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction> ();
		public void AddListener (UnityAction call) { listeners.Add (call); }
		public void Invoke () { foreach (UnityAction call in listeners.ToArray ()) call (); }
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}
}
