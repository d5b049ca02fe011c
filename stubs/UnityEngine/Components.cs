// Stand-in of the Unity engine (not Unity): the built-in components that the scripts use, in plain form.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays a clip from 0 until its length has passed (unless it loops) or Stop.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		bool playing;
		double startedAt;

		void Awake () {
			if (playOnAwake) {
				Play ();
			}
		}

		public void Play () {
			playing = clip != null;
			startedAt = Engine.realTime;
		}

		public void Stop () { playing = false; }

		public float time { get { return isPlaying ? (float)((Engine.realTime - startedAt) % clip.length) : 0; } }
		public bool isPlaying { get { return playing && (loop || Engine.realTime - startedAt < clip.length); } }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float length;
	}

	/// <summary>The legacy animation component: named clips, one of them playing.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string playing;

		public void AddClip (AnimationClip clip, string newName) {
			states [newName] = new AnimationState { length = clip.length };
		}

		public bool Play (string animation) {
			if (!states.ContainsKey (animation)) {
				Debug.Log ("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			return true;
		}

		/// <summary>
		/// In this stub IsPlaying stays true for the last clip played for as long as the component
		/// lives. In Unity it turns false once a clip that does not loop has ended.
		/// </summary>
		public bool IsPlaying (string name) { return playing == name; }

		public AnimationState this [string name] {
			get { AnimationState state; states.TryGetValue (name, out state); return state; }
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { bool value; bools.TryGetValue (name, out value); return value; }
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class CharacterController : Collider {
		/// <summary>
		/// This stub moves the object by the whole motion with no collision checks, unlike Unity's
		/// CharacterController, which stops at colliders.
		/// </summary>
		public void Move (Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class WheelCollider : Collider {
		public float rpm;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		/// <summary>The inset placed at the transform's position, given in screen units 0..1.</summary>
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			Rect r = new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains (screenPosition);
		}
	}

	public class Sprite : Object { }
}
