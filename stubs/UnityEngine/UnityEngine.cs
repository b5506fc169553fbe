// Stand-in for the Unity engine (UnityEngine): only the types and members that src/ calls, the
// engine rules they rest on, and the host API (Engine) that loads a scene by name and runs frames.
// No rendering, physics or audio: what a player would see or hear is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host: loads scenes through Builder, which makes their objects as the editor saved them, and
	/// runs frames of FrameTime seconds.
	/// </summary>
	public static class Engine {

		public static readonly string[] BuildOrder = { "MainMenu", "archeryscene", "archeryscene2", "archeryscene3", "archeryscene4", "archeryscene5" };
		public const float FrameTime = 0.1f;
		public static Action<string> Builder;
		public static string Scene;
		public static bool Quit;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static AsyncOperation pending;
		internal static bool building;
		internal static double time;
		internal static readonly List<(MonoBehaviour b, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static readonly List<(MonoBehaviour b, IEnumerator e)> routines = new List<(MonoBehaviour, IEnumerator)> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		/// <summary>
		/// Destroys the old scene with its invokes and coroutines, builds the new one whole, then runs
		/// Awake and OnEnable on the components of its active objects.
		/// </summary>
		public static void Load (string name) {
			foreach (var g in Objects) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			Objects.Clear ();
			pending = null;
			invokes.Clear ();
			routines.Clear ();
			Scene = name;
			building = true;
			Builder (name);
			building = false;
			Console.WriteLine ("Scene " + name + " loaded");
			Enable (Objects.Where (g => g.activeInHierarchy));
		}

		internal static void Enable (IEnumerable<GameObject> objects) {
			var list = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in list.Where (b => !b.awoken)) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (var b in list.Where (b => b.enabled)) {
				b.Call ("OnEnable");
			}
		}

		public static void Hold (params KeyCode[] held) {
			keys.UnionWith (held);
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++) {
				Frame ();
			}
		}

		/// <summary>
		/// One frame: a pending load, then Start and Update, then the invokes that are due in scaled
		/// time, then one step of each coroutine.
		/// </summary>
		public static void Frame () {
			if (pending != null) {
				if (pending.progress < 0.9f) {
					pending.progress = Math.Min (0.9f, pending.progress + 0.3f);
				} else {
					var op = pending;
					Load (op.scene);
					op.isDone = true;
				}
			}
			foreach (var b in Live ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (var b in Live ()) {
				b.Call ("Update");
			}
			time += FrameTime * Time.timeScale;
			foreach (var i in invokes.ToList ()) {
				if (i.at <= time + 1e-6 && invokes.Remove (i) && i.b) {
					i.b.Call (i.method);
				}
			}
			foreach (var r in routines.ToList ()) {
				if (!r.b || !r.e.MoveNext ()) {
					routines.Remove (r);
				}
			}
			keys.Clear ();
		}

		internal static IEnumerable<Component> Active () {
			return Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components);
		}

		static List<MonoBehaviour> Live () {
			return Active ().OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}
	}

	/// <summary>
	/// Base of every engine object: false as a bool once destroyed or null.
	/// </summary>
	public class Object {

		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return (object) o != null && !o.destroyed;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Active ().OfType<T> ().FirstOrDefault ();
		}
	}

	/// <summary>
	/// An object in a scene: a Transform and the components added to it.
	/// </summary>
	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Showing an object wakes and enables the components below it that become active.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building) {
				Engine.Enable (Tree ().Where (g => g.activeInHierarchy));
			}
		}

		internal IEnumerable<GameObject> Tree () {
			return new[] { this }.Concat (transform.children.SelectMany (t => t.gameObject.Tree ()));
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// A script: its messages, invokes and coroutines are private methods found by name.
	/// </summary>
	public class MonoBehaviour : Behaviour {

		internal bool awoken, started;

		internal object Call (string method, params object[] args) {
			return GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (i => i.b == this && i.method == methodName);
		}

		/// <summary>
		/// Runs the coroutine to its first yield now; `yield return null` then waits one frame.
		/// </summary>
		public void StartCoroutine (string methodName, object value) {
			var e = (IEnumerator) Call (methodName, value);
			if (e.MoveNext ()) {
				Engine.routines.Add ((this, e));
			}
		}
	}

	public class Transform : Component {

		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3? setPosition, setAngles;
		Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				_parent?.children.Remove (this);
				_parent = value;
				value?.children.Add (this);
			}
		}

		public Transform Find (string name) {
			return children.FirstOrDefault (c => c.name == name);
		}

		public int GetSiblingIndex () {
			return _parent == null ? 0 : _parent.children.IndexOf (this);
		}

		public Vector3 position {
			get { return setPosition ?? new Vector3 (); }
			set { setPosition = value; }
		}

		/// <summary>
		/// Angles read back in 0 to 360.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return setAngles ?? new Vector3 (); }
			set { setAngles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		internal static float Wrap (float angle) {
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})");
		}
	}

	public static class Mathf {

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01 (float value) {
			return Clamp (value, 0, 1);
		}

		/// <summary>
		/// The shortest turn from current to target, in -180 to 180.
		/// </summary>
		public static float DeltaAngle (float current, float target) {
			float delta = Transform.Wrap (target - current);
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public class Camera : Behaviour {

		/// <summary>
		/// The Camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class Animation : Behaviour {

		public void Play (string animation) {
			Console.WriteLine ("Animation " + animation + " played on " + name);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public float volume = 1;

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine (FormattableString.Invariant ($"Sound {clip.name} played at volume {volume * AudioListener.volume}"));
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	/// <summary>
	/// Saved ints, kept in memory; a missing key reads 0.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Application {

		public static void OpenURL (string url) {
			Console.WriteLine ("URL opened: " + url);
		}

		/// <summary>
		/// Prints and ends the host's loop, never the process.
		/// </summary>
		public static void Quit () {
			Console.WriteLine ("Quit");
			Engine.Quit = true;
		}

		public static void LoadLevel (string name) {
			Engine.pending = new AsyncOperation { scene = name, progress = 0.9f };
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			return Engine.pending = new AsyncOperation { scene = name };
		}
	}

	/// <summary>
	/// A scene load: progress rises to 0.9 over a few frames, then the scene loads and isDone is true.
	/// </summary>
	public class AsyncOperation {
		internal string scene;
		public bool isDone;
		public float progress;
	}

	public enum KeyCode {
		LeftAlt,
		LeftControl,
		R,
	}

	public static class Input {

		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class ContextMenuAttribute : Attribute {

		public readonly string menuItem;

		public ContextMenuAttribute (string itemName) {
			menuItem = itemName;
		}
	}
}
