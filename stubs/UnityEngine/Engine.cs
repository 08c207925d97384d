// Stand-in for the engine (namespace UnityEngine), not the engine itself: the frame loop, physics,
// input, time, the immediate-mode GUI, level loading and resources. Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float wake;
		}

		// Host side: a level is built by code, registered by name in build order.
		public static void AddLevel (string name, Action build) { Application.levels.Add (new KeyValuePair<string, Action> (name, build)); }

		// Loading destroys every object not kept by DontDestroyOnLoad, then builds the level.
		public static void Load (int index) {
			foreach (GameObject g in scene.Where (g => !g.kept && !g.transform.parent).ToList ()) Kill (g);
			Application.loadedLevel = index;
			Application.loadedLevelName = Application.levels [index].Key;
			Application.levels [index].Value ();
		}

		// Host side: takes a prefab out of the scene; Instantiate puts copies of it in.
		public static void Prefab (GameObject prefab) {
			scene.Remove (prefab);
			foreach (Transform child in prefab.transform) Prefab (child.gameObject);
		}

		// Host side: empties the scene and the engine's state, kept objects and levels included.
		public static void Reset () {
			scene.ToList ().ForEach (Kill);
			doomed.Clear ();
			routines.Clear ();
			Physics.contacts.Clear ();
			Application.levels.Clear ();
			Application.next = -1;
			Application.quit = false;
			Input.Clear ();
			Time.time = 0;
		}

		public static void Frame () {
			frame++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start", null);
			}
			// One physics step runs each frame and no FixedUpdate or LateUpdate messages are sent,
			// unlike Unity, which calls FixedUpdate once per fixed step, possibly zero or several
			// times a frame, and calls LateUpdate after every Update.
			Physics.Step ();
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started)) Call (b, "Update", null);
			foreach (Routine r in routines.ToList ()) {
				if (!r.owner || !r.owner.gameObject.activeSelf) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.wake && !Advance (r)) routines.Remove (r);
			}
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started)) Call (b, "OnGUI", null);
			Input.EndFrame ();
			foreach (Object o in doomed.ToList ()) Kill (o);
			doomed.Clear ();
			if (Application.next >= 0 && Application.next < Application.levelCount) Load (Application.next);
			Application.next = -1;
		}

		static List<MonoBehaviour> Behaviours () {
			return All<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		internal static List<T> All<T> () where T : Component {
			return scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<T> ()).ToList ();
		}

		// Messages are found by name, whatever their access, with or without their one parameter.
		// A script's exception is printed and the frame goes on, as in the engine's console.
		internal static object Call (MonoBehaviour b, string message, object arg) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 1 ? new [] { arg } : null, null);
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + " in " + b.GetType ().Name + "." + message + ": " + e.Message);
				return null;
			}
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance (r)) routines.Add (r);
		}

		static bool Advance (Routine r) {
			try {
				if (!r.body.MoveNext ()) return false;
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + " in " + r.owner.GetType ().Name + " coroutine: " + e.Message);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.wake = Time.time + (wait != null ? wait.seconds : 0);
			return true;
		}

		internal static GameObject Copy (GameObject source, Transform parent, string name) {
			GameObject copy = new GameObject (name) { tag = source.tag, activeSelf = false };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component made = copy.AddComponent (c.GetType ());
				// Only public instance fields are copied, so a private field marked SerializeField
				// comes out at its default in the copy, unlike Unity's Instantiate, which clones
				// serialized fields.
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) f.SetValue (made, f.GetValue (c));
			}
			foreach (Transform child in source.transform) Copy (child.gameObject, copy.transform, child.name);
			copy.active = source.activeSelf;
			return copy;
		}

		static void Kill (Object o) {
			if (o is GameObject g) {
				foreach (Transform child in g.transform) Kill (child.gameObject);
				g.transform.parent = null;
				scene.Remove (g);
				g.components.ForEach (c => c.destroyed = true);
			} else {
				((Component)o).gameObject.components.Remove ((Component)o);
			}
			o.destroyed = true;
		}
	}

	public static class Physics {
		internal static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool> ();

		// No gravity and no collision response: bodies move by their velocity, springs carry
		// their bodies (a frozen z stays), and overlapping boxes get trigger or collision messages.
		internal static void Step () {
			foreach (Rigidbody r in Engine.All<Rigidbody> ().Where (r => !r.isKinematic)) Move (r, r.transform.position + r.velocity * Time.deltaTime);
			foreach (SpringJoint j in Engine.All<SpringJoint> ().Where (j => j.connectedBody)) Move (j.connectedBody, j.transform.position);
			List<Collider> colliders = Engine.All<Collider> ().Where (c => c.enabled).ToList ();
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (Overlap (a, b) && (trigger ? a.rigidbody || b.rigidbody : Moving (a) || Moving (b))) now [(a, b)] = trigger;
				}
			}
			foreach (var pair in contacts.Where (p => !now.ContainsKey (p.Key) && p.Key.Item1 && p.Key.Item2)) Touch (pair.Key, pair.Value, "Exit");
			foreach (var pair in now) Touch (pair.Key, pair.Value, contacts.ContainsKey (pair.Key) ? "Stay" : "Enter");
			contacts = now;
		}

		static void Move (Rigidbody body, Vector3 to) {
			if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) to.z = body.transform.position.z;
			body.transform.position = to;
		}

		static bool Moving (Collider c) { return c.rigidbody && !c.rigidbody.isKinematic; }

		static bool Overlap (Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position, size = (a.transform.localScale + b.transform.localScale) / 2;
			return Math.Abs (d.x) <= size.x + 1E-04f && Math.Abs (d.y) <= size.y + 1E-04f && Math.Abs (d.z) <= size.z + 1E-04f;
		}

		static void Touch ((Collider, Collider) pair, bool trigger, string phase) {
			Send (pair.Item1, pair.Item2, trigger, phase);
			Send (pair.Item2, pair.Item1, trigger, phase);
		}

		static void Send (Collider to, Collider other, bool trigger, string phase) {
			object arg = trigger ? (object)other : new Collision { gameObject = other.gameObject };
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Engine.Call (b, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			return Raycast (ray.origin, ray.direction, out hitInfo, distance);
		}

		// The nearest enabled, non-trigger box along the ray within the distance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (Collider c in Engine.All<Collider> ().Where (c => c.enabled && !c.isTrigger)) {
				float t = Enter (c.transform, origin, direction);
				if (t < 0 || t > distance || (found && t >= hitInfo.distance)) continue;
				Transform body = c.transform;
				while (body && !body.rigidbody) body = body.parent;
				hitInfo = new RaycastHit { collider = c, rigidbody = body ? body.rigidbody : null, transform = c.transform, distance = t };
				found = true;
			}
			return found;
		}

		// Distance along the ray to where it enters the box, or -1 when it misses.
		static float Enter (Transform box, Vector3 origin, Vector3 direction) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float low = box.position [i] - box.localScale [i] / 2, high = box.position [i] + box.localScale [i] / 2;
				if (Math.Abs (direction [i]) < 1E-06f) {
					if (origin [i] < low || origin [i] > high) return -1;
					continue;
				}
				float t1 = (low - origin [i]) / direction [i], t2 = (high - origin [i]) / direction [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Application {
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>> ();
		internal static int next = -1;

		// Host side: true once the game asked to quit.
		public static bool quit;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return levels.Count; } }

		// The level loads at the end of the frame.
		public static void LoadLevel (int index) { next = index; }
		public static void LoadLevel (string name) {
			next = levels.FindIndex (l => l.Key == name);
			if (next < 0) Debug.Log ("Level '" + name + "' is not in the build");
		}
		public static void Quit () { quit = true; }
	}

	// The host sets the mouse, its buttons and the keys before each frame.
	public static class Input {
		public static Vector3 mousePosition;
		static readonly bool[] buttons = new bool[3], buttonsBefore = new bool[3];
		static readonly HashSet<string> keys = new HashSet<string> (), keysBefore = new HashSet<string> ();

		public static void SetMouseButton (int button, bool down) { buttons [button] = down; }
		public static void SetKey (string key, bool down) {
			if (down) keys.Add (key);
			else keys.Remove (key);
		}
		internal static void EndFrame () {
			buttons.CopyTo (buttonsBefore, 0);
			keysBefore.Clear ();
			keysBefore.UnionWith (keys);
		}
		internal static void Clear () {
			Array.Clear (buttons);
			keys.Clear ();
			EndFrame ();
		}

		public static bool GetMouseButton (int button) { return buttons [button]; }
		public static bool GetMouseButtonDown (int button) { return buttons [button] && !buttonsBefore [button]; }
		public static bool GetMouseButtonUp (int button) { return !buttons [button] && buttonsBefore [button]; }
		public static bool GetKey (string name) { return keys.Contains (name); }
		public static bool GetKeyDown (string name) { return keys.Contains (name) && !keysBefore.Contains (name); }
		public static bool GetKeyUp (string name) { return !keys.Contains (name) && keysBefore.Contains (name); }
		public static bool GetKey (KeyCode key) { return GetKey (Name (key)); }
		public static bool GetKeyUp (KeyCode key) { return GetKeyUp (Name (key)); }
		// -1, 0 or 1 from the arrow keys.
		public static float GetAxis (string axisName) { return (GetKey ("right") ? 1 : 0) - (GetKey ("left") ? 1 : 0); }

		static string Name (KeyCode key) { return key.ToString ().Replace ("Arrow", "").ToLower (); }
	}

	public static class Time {
		/// <summary>
		/// A fixed 0.02 seconds every frame, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 and settable, unlike Unity, where width and height are read-only and
		/// follow the window.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message ?? "Null"); }
		/// <summary>
		/// The body is empty, so nothing is drawn, unlike Unity, which shows the ray in the Scene
		/// view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir) {
		}
	}

	public static class Resources {
		// The game's assets under src/Resources/, copied next to the build; the scripts load sounds.
		public static Object Load (string path) {
			// Whatever the matching file's type, an AudioClip named after it comes back, unlike
			// Unity, which loads the asset as its own type.
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension (file) };
		}
	}

	// Immediate-mode GUI: rects in GUI pixels (origin top-left, y down), inside a window relative to
	// it. Each frame's buttons, labels, windows and sliders are recorded for the host to list.
	public static class GUI {
		public delegate void WindowFunction (int id);

		public static GUISkin skin;
		public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)> ();
		static float left, top;

		static Rect Draw (string kind, string text, Rect position) {
			Rect r = new Rect (position.x + left, position.y + top, position.width, position.height);
			drawn.Add ((kind, text, r));
			return r;
		}
		static bool Inside (Rect r) {
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		public static bool Button (Rect position, string text) { return Inside (Draw ("button", text, position)) && Input.GetMouseButtonUp (0); }
		/// <summary>
		/// The image's name is drawn as the button's text instead of the image itself, as Unity
		/// would draw it.
		/// </summary>
		public static bool Button (Rect position, Texture image) { return Button (position, image ? image.name : ""); }
		public static void Label (Rect position, string text) { Draw ("label", text, position); }
		/// <summary>
		/// The style is ignored, unlike Unity, which draws the label with it.
		/// </summary>
		public static void Label (Rect position, string text, GUIStyle style) { Label (position, text); }
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			Draw ("window", text, clientRect);
			left = clientRect.x;
			top = clientRect.y;
			try {
				func (id);
			} finally {
				left = top = 0;
			}
			return clientRect;
		}
		// Follows the mouse x while the left button is held inside it.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			Rect r = Draw ("slider", "", position);
			if (Input.GetMouseButton (0) && Inside (r)) value = leftValue + (rightValue - leftValue) * Math.Clamp ((Input.mousePosition.x - r.x) / r.width, 0, 1);
			drawn [drawn.Count - 1] = ("slider", value.ToString ("0.00"), r);
			return value;
		}
	}
}
