// Stand-in for the Unity engine (UnityEngine): only what src/ calls, plus what the start needs to
// build a scene and run its frames. Nothing is drawn or heard; positions, sprites and sounds are
// plain values. Engine is not Unity's: it is the frame loop and scene list the player would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Clones the object that original sits on and returns the clone's matching component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The original must be a component here, since a GameObject fails this cast. Unity's
			// Instantiate also clones a GameObject passed directly and returns the new GameObject.
			var part = (Component)original;
			var clone = Engine.Clone(part.gameObject, null);
			clone.name = part.gameObject.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone.components[part.gameObject.components.IndexOf(part)];
		}

		public static void Destroy(Object obj, float t) {
			// Only GameObjects can be destroyed here, since a component fails this cast. Unity's
			// Destroy also removes a single component from its object.
			Engine.DestroyLater((GameObject)obj, t);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			// A shallow copy: the clone's fields point at the same objects and lists as the
			// original's. Unity's Instantiate copies serialized lists and redirects references
			// inside the cloned hierarchy to the clone's own objects.
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}

		public void StartCoroutine(string methodName) {
			Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName));
		}

		public void StopCoroutine(IEnumerator routine) {
			Engine.StopRoutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Repeat(this, methodName, time, repeatRate);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Only the flag changes: no Awake, OnEnable or OnDisable runs here. Unity calls these
			// when an object is first switched on, or switched on or off.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (inScene && activeInHierarchy && c is MonoBehaviour)
				Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on every MonoBehaviour of this object, with value as its argument.
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				var m = b.GetType().GetMethod(methodName, Engine.Flags);
				if (m == null)
					continue;
				received = true;
				m.Invoke(b, Engine.Flags, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		// Positions are kept in world space, so the position stays as it is either way.
		public void SetParent(Transform p, bool worldPositionStays) {
			if (parent != null)
				parent.children.Remove(this);
			parent = p;
			if (p != null)
				p.children.Add(this);
		}

		public Transform Find(string n) {
			return children.Find(c => c.gameObject.name == n);
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}

		public void Rotate(Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		public void Rotate(float x, float y, float z) {
			Rotate(new Vector3(x, y, z));
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class Camera : Behaviour {
		public static Camera main {
			// This returns the camera of the first object in creation order, enabled or not and
			// with any tag. Unity returns the first enabled camera tagged MainCamera.
			get { return Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Canvas : Behaviour {
		/// <summary>
		/// Always 480 by 800 here; in Unity the rect follows the screen or render target.
		/// </summary>
		public Rect pixelRect { get { return new Rect(0, 0, 480, 800); } }
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;

		// Nothing is heard: a play is logged.
		public void Play() {
			Debug.Log(gameObject.name + " plays " + (clip == null ? "" : clip.name) + " at pitch " + pitch.ToString("0.##"));
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	// Kept as Euler angles: nothing here turns a vector by it.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf {
		public static float Pow(float f, float p) {
			return (float)Math.Pow(f, p);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// Both ends can come out.
		public static float Range(float min, float max) {
			return min + (max - min) * random.Next(int.MaxValue) / (float)(int.MaxValue - 1);
		}

		// max is never returned.
		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// A fixed 0.02 s every frame, the engine's step. In Unity it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		// The running scene ends after the current frame; the next one starts with scene level.
		public static void LoadLevel(int level) {
			Engine.Pending = level;
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class SerializeField : Attribute {
	}

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is dropped, so AddComponent here adds no required component. Unity adds it
		/// along with the component that requires it.
		/// </summary>
		public RequireComponent(Type type) {
		}
	}

	// The player's loop: the running scene, its frames, invokes, coroutines and timed destroys.
	public static class Engine {
		public const float Step = 0.02f;
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static int? Pending;
		static long frame;
		static List<Timed> routines = new List<Timed>();
		static List<Timed> repeats = new List<Timed>();
		static List<Timed> doomed = new List<Timed>();

		class Timed {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float rate;
			public GameObject target;
			public double due;
		}

		internal static double Now { get { return frame * (double)Step; } }

		static bool Due(Timed t) {
			return t.due <= Now + 1e-6;
		}

		// A prefab: an object outside the running scene, never updated nor destroyed; only its clones run.
		public static GameObject Prefab(string name) {
			var go = new GameObject(name);
			Objects.Remove(go);
			go.inScene = false;
			return go;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
				Frame();
		}

		public static void Frame() {
			if (Pending != null) {
				int level = Pending.Value;
				Pending = null;
				foreach (var o in Objects)
					o.inScene = false;
				Objects.Clear();
				routines.Clear();
				repeats.Clear();
				doomed.Clear();
				Scenes[level]();
			}
			var running = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in running.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in running.Where(b => b.gameObject.inScene))
				Call(b, "Update");
			foreach (var r in repeats.ToList().Where(r => r.owner.gameObject.inScene && Due(r))) {
				r.due += r.rate;
				Call(r.owner, r.method);
			}
			foreach (var r in routines.ToList().Where(Due))
				Resume(r);
			foreach (var d in doomed.ToList().Where(Due)) {
				doomed.Remove(d);
				Remove(d.target);
			}
			frame++;
		}

		internal static object Call(object target, string method) {
			var m = target.GetType().GetMethod(method, Flags, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(target, Flags, null, null, null);
		}

		internal static void Repeat(MonoBehaviour owner, string method, float time, float rate) {
			repeats.Add(new Timed { owner = owner, method = method, rate = rate, due = Now + time });
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine) {
			var r = new Timed { owner = owner, routine = routine };
			routines.Add(r);
			Resume(r);
		}

		internal static void StopRoutine(IEnumerator routine) {
			routines.RemoveAll(r => r.routine == routine);
		}

		static void Resume(Timed r) {
			if (!r.owner.gameObject.activeInHierarchy || !r.owner.gameObject.inScene || !r.routine.MoveNext()) {
				routines.Remove(r);
				return;
			}
			var wait = r.routine.Current as WaitForSeconds;
			r.due = Now + (wait == null ? Step / 2 : wait.seconds);
		}

		internal static void DestroyLater(GameObject go, float t) {
			if (go.inScene)
				doomed.Add(new Timed { target = go, due = Now + t });
		}

		static void Remove(GameObject go) {
			go.transform.SetParent(null, true);
			Forget(go);
		}

		static void Forget(GameObject go) {
			go.inScene = false;
			Objects.Remove(go);
			foreach (var c in go.transform.children)
				Forget(c.gameObject);
		}

		internal static GameObject Clone(GameObject original, Transform parent) {
			var go = new GameObject(original.name);
			go.SetActive(original.activeSelf);
			var from = (RectTransform)original.transform;
			var to = (RectTransform)go.transform;
			to.position = from.position;
			to.rotation = from.rotation;
			to.localScale = from.localScale;
			to.sizeDelta = from.sizeDelta;
			to.SetParent(parent, true);
			foreach (var c in original.components.Skip(1)) {
				var copy = c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).started = false;
				go.components.Add(copy);
			}
			foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => go.activeInHierarchy))
				Call(b, "Awake");
			foreach (var child in original.transform.children)
				Clone(child.gameObject, go.transform);
			return go;
		}
	}
}
