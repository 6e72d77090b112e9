// Stand-in for the Unity engine (Unity 4 scripting API) and for the Android device bridge: no Unity code is here, only
// the UnityEngine members that the scripts call, plus Engine, which Unity has not: the host's handle that registers the
// levels in build order, loads one, runs frames of a fixed game time, taps an object, presses Back and keeps the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float FrameTime = 0.1f;
		public static readonly List<string> Console = new List<string>();
		public static bool HasQuit;
		internal static double time;
		internal static int level = -1, next = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		static readonly List<Tuple<GameObject, double>> destroys = new List<Tuple<GameObject, double>>();
		static Transform pressed;

		/// <summary>Forgets the levels, the level, the console and the player prefs held in memory.</summary>
		public static void Reset () {
			Clear();
			levels.Clear();
			Console.Clear();
			level = next = -1;
			time = 0;
			HasQuit = false;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}

		public static void AddLevel (string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int LevelIndex (string name) { return levels.FindIndex(l => l.Key == name); }

		internal static string LevelName (int index) { return index >= 0 && index < levels.Count ? levels[index].Key : index.ToString(); }

		/// <summary>Builds a level at once, as the engine does at launch.</summary>
		public static void Load (string name) {
			Application.LoadLevel(name);
			Switch();
		}

		/// <summary>The level's objects that are active, their parents too.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.activeInHierarchy).ToArray(); } }

		/// <summary>The level's object of that name, an active one first.</summary>
		public static GameObject Find (string name) {
			return objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		}

		/// <summary>An object that stays out of the level; its copies join it.</summary>
		public static GameObject Prefab (string name) { return new GameObject(name, false); }

		public static void Wait (double seconds) {
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		/// <summary>Taps an active object: the press in one frame, the release in the next.</summary>
		public static bool Tap (string name) {
			GameObject g = Find(name);
			if (g == null || !g.activeInHierarchy)
				return false;
			Input.mousePosition = g.transform.position;
			Input.fire = true;
			Frame();
			Frame();
			return true;
		}

		/// <summary>The Back key: down in one frame, up in the next.</summary>
		public static void Back () {
			Input.escapeDown = true;
			Frame();
			Frame();
		}

		public static void Frame () {
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start");
				}
			if (Input.fire) {
				pressed = Hit(Input.mousePosition);
				Send(pressed, "OnMouseDown");
			}
			else if (pressed != null) {
				Send(pressed, "OnMouseUp");
				pressed = null;
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			time += FrameTime * Time.timeScale;
			Tuple<MonoBehaviour, string, double> due;
			while ((due = invokes.Where(i => i.Item3 <= time + 1e-6).OrderBy(i => i.Item3).FirstOrDefault()) != null) {
				invokes.Remove(due);
				if (!due.Item1.gameObject.destroyed)
					Call(due.Item1, due.Item2);
			}
			foreach (Tuple<GameObject, double> d in destroys.Where(d => d.Item2 <= time + 1e-6).ToArray()) {
				destroys.Remove(d);
				d.Item1.destroyed = true;
				objects.Remove(d.Item1);
			}
			Fall();
			Input.fire = false;
			Input.escapeUp = Input.escapeDown;
			Input.escapeDown = false;
			Switch();
		}

		internal static void Log (string line) { Console.Add(line); }

		internal static void Add (GameObject g) { objects.Add(g); }

		internal static void Invoke (MonoBehaviour b, string method, float delay) {
			invokes.Add(Tuple.Create(b, method, time + delay));
		}

		internal static void Destroy (GameObject g, float delay) { destroys.Add(Tuple.Create(g, time + delay)); }

		/// <summary>A source with playOnAwake plays when its object becomes active; a hidden object's source stops.</summary>
		internal static void SyncAudio () {
			foreach (GameObject g in objects)
				foreach (AudioSource s in g.components.OfType<AudioSource>())
					if (s.awake != g.activeInHierarchy) {
						s.awake = g.activeInHierarchy;
						if (!s.awake)
							s.Stop();
						else if (s.playOnAwake)
							s.Play();
					}
		}

		/// <summary>The active collider whose box holds the point, the one nearest the camera first.</summary>
		internal static Transform Hit (Vector3 point) {
			return Colliders().Where(t => Math.Abs(t.position.x - point.x) <= t.localScale.x / 2 && Math.Abs(t.position.y - point.y) <= t.localScale.y / 2)
				.OrderBy(t => t.position.z - t.localScale.z / 2).FirstOrDefault();
		}

		static Transform[] Colliders () {
			return objects.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() != null).Select(g => g.transform).ToArray();
		}

		static MonoBehaviour[] Behaviours () {
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Send (Transform target, string method) {
			if (target != null && !target.gameObject.destroyed)
				foreach (MonoBehaviour b in target.gameObject.components.OfType<MonoBehaviour>().ToArray())
					Call(b, method);
		}

		/// <summary>Calls a script's method by name, private ones too; what it throws goes to the console.</summary>
		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (m != null)
					m.Invoke(b, null);
			}
			catch (TargetInvocationException e) {
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")");
			}
		}

		/// <summary>Each object with a Rigidbody, lowest first, drops onto the highest collider under it.</summary>
		static void Fall () {
			Transform[] colliders = Colliders();
			foreach (Transform t in colliders.Where(c => c.gameObject.GetComponent<Rigidbody>() != null).OrderBy(c => c.position.y)) {
				float bottom = t.position.y - t.localScale.y / 2;
				float[] tops = colliders.Where(c => c != t && Math.Abs(c.position.x - t.position.x) < (c.localScale.x + t.localScale.x) / 2)
					.Select(c => c.position.y + c.localScale.y / 2).Where(top => top <= bottom + 1e-4f).ToArray();
				if (tops.Length > 0)
					t.position = new Vector3(t.position.x, tops.Max() + t.localScale.y / 2, t.position.z);
			}
		}

		static void Clear () {
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			pressed = null;
		}

		/// <summary>Switches to the level asked for, if any: the old one's objects and invokes are gone.</summary>
		static void Switch () {
			if (next < 0)
				return;
			Clear();
			level = next;
			next = -1;
			levels[level].Value();
			SyncAudio();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be copied in this stub: any other Object fails the cast. Unity
		/// also accepts a component, copies its whole GameObject and returns the matching
		/// component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.SyncAudio();
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed in this stub: a component fails the cast. Unity also
		/// destroys a component alone and leaves its GameObject in place.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) { Engine.Destroy((GameObject)obj, t); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject (string name) : this(name, true) {}

		internal GameObject (string name, bool inLevel) {
			this.name = name;
			AddComponent<Transform>();
			if (inLevel)
				Engine.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive (bool value) {
			active = value;
			Engine.SyncAudio();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>A copy in the level, with copies of the components and their fields.</summary>
		internal GameObject Copy () {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear();
			foreach (Component c in components) {
				Component d = c.Clone();
				d.gameObject = copy;
				copy.components.Add(d);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Clone () { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke (string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class BoxCollider : Component {}

	public class Rigidbody : Component {}

	public class Renderer : Component {
		public Material material;
	}

	public class GUIText : Component {
		public string text = "";
		public Font font = new Font();
	}

	public class Font : Object {
		public Material material = new Material("Font Material");
	}

	public class Material : Object {
		public Color color = Color.white;
		public Material (string name) { this.name = name; }
		public Material (Material source) : this(source.name) { color = source.color; }
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool playOnAwake;
		internal bool awake;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play () { playing = gameObject.activeInHierarchy; }
		public void Stop () { playing = false; }
		/// <summary>
		/// Only logs the clip's name; nothing plays. Unity creates a temporary object with an
		/// AudioSource at the position, plays the clip and removes the object afterwards.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Engine.Log("sound " + clip.name); }
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	public class Camera : Component {
		/// <summary>
		/// Returns the Camera on the first active object that has one, with no tag check. Unity
		/// returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Objects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		/// <summary>A screen point is the board's point: the ray goes from the camera straight into the board.</summary>
		public Ray ScreenPointToRay (Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			// Only the ray's origin is used: the direction and the distance are ignored, and the
			// hit is the collider box around that point. Unity casts along the direction and stops
			// at the distance.
			hitInfo = new RaycastHit { transform = Engine.Hit(ray.origin) };
			return hitInfo.transform != null;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool fire, escapeDown, escapeUp;
		public static bool GetButtonDown (string buttonName) { return buttonName == "Fire1" && fire; }
		/// <summary>
		/// The key argument is ignored, so any key reads as the Back press. Unity reports only the
		/// key that is asked for.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return escapeDown; }
		public static bool GetKeyUp (KeyCode key) { return escapeUp; }
	}

	/// <summary>Ints and strings by key, saved to one plain file in the current folder and read back on first use.</summary>
	public static class PlayerPrefs {
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					if (File.Exists(Path))
						foreach (string[] p in File.ReadAllLines(Path).Select(l => l.Split('\t')))
							prefs[p[1]] = p[0] == "int" ? (object)int.Parse(p[2]) : p[2];
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { return Prefs.ContainsKey(key) && Prefs[key] is int ? (int)Prefs[key] : defaultValue; }
		public static void SetInt (string key, int value) { Prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return Prefs.ContainsKey(key) && Prefs[key] is string ? (string)Prefs[key] : defaultValue; }
		public static void SetString (string key, string value) { Prefs[key] = value; }
		public static bool HasKey (string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll () { prefs = new Dictionary<string, object>(); }

		public static void Save () {
			File.WriteAllLines(Path, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.level; } }
		public static string loadedLevelName { get { return Engine.LevelName(Engine.level); } }

		public static void LoadLevel (string name) {
			if (Engine.LevelIndex(name) < 0)
				Engine.Log("level " + name + " is not in the build; the level stays");
			else
				Engine.next = Engine.LevelIndex(name);
		}

		public static void LoadLevel (int index) { LoadLevel(Engine.LevelName(index)); }

		/// <summary>
		/// Only logs the address; nothing opens. Unity opens the URL with the device's browser or
		/// handler.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log("open " + url); }

		public static void Quit () {
			Engine.HasQuit = true;
			Engine.Log("quit");
		}
	}

	/// <summary>No art is shipped: a blank material named after the path.</summary>
	public static class Resources {
		/// <summary>
		/// Always gives a new blank Material named after the path, whatever the path is. Unity
		/// loads the asset stored at that path under a Resources folder and returns null when there
		/// is none.
		/// </summary>
		public static Object Load (string path) { return new Material(path); }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log(message.ToString()); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	/// <summary>The device: an object keeps its class and the calls made on it; those on an object read from a static
	/// field (the current activity) go to the console.</summary>
	public class AndroidJavaObject {
		static readonly Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject>();
		readonly string className;
		readonly List<string> calls = new List<string>();
		bool device;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public T GetStatic<T> (string fieldName) {
			string field = className + "." + fieldName;
			if (typeof(T) == typeof(string))
				return (T)(object)field;
			if (!statics.ContainsKey(field))
				statics[field] = new AndroidJavaObject(field) { device = true };
			return (T)(object)statics[field];
		}

		/// <summary>Returns the object called, as the Java setters return the intent.</summary>
		public T Call<T> (string methodName, params object[] args) {
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call (string methodName, params object[] args) {
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			if (device)
				Engine.Log(className + " " + calls.Last());
		}

		public override string ToString () { return className + " " + string.Join(" ", calls); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {}
	}
}
