// Stand-in for the engine (namespace UnityEngine), not the engine itself: the built-in components.
// Device parts (sound, animation, particles, rendering) hold their values, and Play prints a line.
using System.Linq;

namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, centerOfMass;
		public RigidbodyConstraints constraints;

		public Vector3 worldCenterOfMass { get { return transform.position + transform.rotation * centerOfMass; } }
		// A force changes the velocity by force/mass per second.
		public void AddForce (Vector3 force) { velocity += force / mass * Time.deltaTime; }
	}

	// A box the size of the object's localScale around its position.
	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
		public Vector3 anchor, axis;
	}

	// Puts its connected body at the joint's position each physics step.
	public class SpringJoint : Joint {
		public float spring, damper, maxDistance;
	}

	public class FixedJoint : Joint {
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main { get { return Engine.All<Camera> ().FirstOrDefault (c => c.enabled); } }

		// Orthographic, looking along +z; screen pixels start bottom-left, y up.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x - Screen.width / 2f) * 2 * orthographicSize / Screen.height,
			                    c.y + (position.y - Screen.height / 2f) * 2 * orthographicSize / Screen.height, c.z + position.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3 ((position.x - c.x) * Screen.height / (2 * orthographicSize) + Screen.width / 2f,
			                    (position.y - c.y) * Screen.height / (2 * orthographicSize) + Screen.height / 2f, position.z - c.z);
		}
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), Vector3.forward);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play () { Debug.Log ("sound " + name + ": " + (clip ? clip.name : "no clip")); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { Debug.Log ("sound " + clip.name + " at " + position); }
	}

	public class AnimationClip : Object {
	}

	public class Animation : Behaviour {
		public AnimationClip clip;

		public void Play (string animation, PlayMode mode) { Debug.Log ("animation " + name + ": " + animation); }
		public void Stop () {
		}
	}

	public class Material : Object {
		public Color color = Color.white;

		public void SetColor (string propertyName, Color value) { color = value; }
	}

	public class Renderer : Behaviour {
		Material _material;

		// Each renderer has its own material.
		public Material material { get { return _material ?? (_material = new Material ()); } }
	}

	public class ParticleEmitter : Behaviour {
		public bool emit = true;
		public float minSize = 1, maxSize = 1;
	}

	public class ParticleAnimator : Component {
		public Color[] colorAnimation = { Color.white, Color.white, Color.white, Color.white, Color.white };
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUISkin : Object {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
