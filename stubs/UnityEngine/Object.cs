// Stand-in for the engine (namespace UnityEngine), not the engine itself: objects, components,
// behaviours and transforms, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original) {
			// Only a GameObject can be cloned; a component makes this cast throw
			// InvalidCastException, whereas Unity clones the component's object and returns the
			// cloned component.
			GameObject source = (GameObject)original;
			return Engine.Copy (source, null, source.name + "(Clone)");
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			if (obj) Engine.doomed.Add (obj);
		}
		/// <summary>
		/// A component passed here makes the cast throw, whereas Unity keeps that component's whole
		/// object across loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool kept, activeSelf = true;
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent (typeof (Transform));
			Engine.scene.Add (this);
		}

		// Awake waits while the object is inactive, so a host can fill in fields first.
		public bool active {
			get { return activeSelf; }
			set {
				activeSelf = value;
				if (value) foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) b.Wake ();
			}
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		// The type is looked up by its name in the loaded assemblies, the game's included.
		public Component AddComponent (string className) {
			return AddComponent (AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ())
				.First (t => t.Name == className && typeof (Component).IsAssignableFrom (t)));
		}
		internal Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeSelf && c is MonoBehaviour b) b.Wake ();
			return c;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (g => g.activeSelf && g.name == name);
		}
		public static GameObject CreatePrimitive (PrimitiveType type) {
			GameObject g = new GameObject (type.ToString ());
			g.AddComponent<Collider> ();
			g.AddComponent<Renderer> ();
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void Wake () {
			if (awoken) return;
			awoken = true;
			// Only Awake is sent, unlike Unity, which also sends OnEnable when a behaviour is
			// woken.
			Engine.Call (this, "Awake", null);
		}
		public static void print (object message) { Debug.Log (message); }
		// Runs to the first yield now; the engine resumes it in later frames.
		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
		public void StartCoroutine (string methodName, object value) {
			StartCoroutine ((IEnumerator)Engine.Call (this, methodName, value));
		}
	}

	// World position, a turn about z (the game plays in the x/y plane) and the box size.
	public class Transform : Component, IEnumerable {
		Vector3 _position;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Moving a transform moves its children by the same offset.
		public Vector3 position {
			get { return _position; }
			set {
				Vector3 offset = value - _position;
				_position = value;
				foreach (Transform child in children) child.position += offset;
			}
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			// Only the z angle is kept and x and y are dropped, unlike Unity, which keeps all
			// three.
			set { rotation = Quaternion.AroundZ (value.z); }
		}
		public Transform parent {
			get { return _parent; }
			set {
				if (_parent) _parent.children.Remove (this);
				_parent = value;
				if (value) value.children.Add (this);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public bool IsChildOf (Transform other) { return this == other || (_parent && _parent.IsChildOf (other)); }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		/// <summary>
		/// The relativeTo argument is ignored, unlike Unity, which turns about local or world axes
		/// according to it.
		/// </summary>
		public void Rotate (Vector3 axis, float angle, Space relativeTo) { Rotate (axis * angle); }
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.AroundZ (-eulerAngles.z) * (point - position); }
	}
}
