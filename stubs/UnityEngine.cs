// Stand-in for the Unity engine (namespace UnityEngine), the host that runs the game's scripts; Unity is not
// on this machine. It holds only what the scripts call, plus the host's part that tests and the example use
// to drive them: Engine.Frame runs frames, Input.Press and Input.SetAxis give the players' input. Physics is
// not simulated: the host delivers OnTriggerEnter, OnTriggerExit and OnCollisionEnter with SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				foreach (Component component in gameObject.components) component.destroyed = true;
				Engine.objects.Remove(gameObject);
			}
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

		public Component AddComponent(System.Type type) {
			Component component = (Component) System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? Engine.objects.Where(child => child.transform.parent == transform)
				.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

		/// Calls the method of that name, private or public, on each behaviour of this object.
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// Runs the routine to its first yield at once; the host's frames resume it when its wait is over.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public static void print(object message) => Debug.Log(message);

		internal void Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		internal void Step() {
			if (routine.MoveNext()) resumeAt = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else Engine.coroutines.Remove(this);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// The host's part: the live objects and coroutines, and the frames that run them.
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// Each frame: Start once before a behaviour's first frame, then FixedUpdate and Update of each enabled
		/// behaviour of each live object, coroutines whose wait is over resume, time advances, pressed buttons clear.
		public static void Frame(int count = 1) {
			for (int i = 0; i < count; i++) {
				MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
				foreach (string message in new[] { "Start", "FixedUpdate", "Update" }) {
					foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.enabled)) {
						if (message == "Start") {
							if (behaviour.started) continue;
							behaviour.started = true;
						}
						behaviour.Call(message);
					}
				}
				foreach (Coroutine coroutine in coroutines.ToArray()) {
					if (!coroutine.owner) coroutines.Remove(coroutine);
					else if (coroutine.resumeAt <= Time.time) coroutine.Step();
				}
				Time.time += Time.deltaTime;
				Input.buttons.Clear();
			}
		}

		/// Starts from an empty level: no objects, no input, no level loaded, no quit asked.
		public static void Reset() {
			EndLevel();
			Input.buttons.Clear();
			Input.axes.Clear();
			Application.loadedLevel = -1;
			Application.quitAsked = false;
		}

		internal static void EndLevel() {
			foreach (GameObject gameObject in objects.ToArray()) Object.Destroy(gameObject);
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input {
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		/// Host: the button is pressed in the next frame.
		public static void Press(string buttonName) => buttons.Add(buttonName);
		/// Host: the axis reads this value until it is set again.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Application {
		/// Host: the level loaded last (-1 for none), and whether quitting was asked.
		public static int loadedLevel { get; internal set; } = -1;
		public static bool quitAsked { get; internal set; }

		/// Loading a level ends the objects of the running one.
		public static void LoadLevel(int index) {
			Engine.EndLevel();
			loadedLevel = index;
		}

		public static void Quit() => quitAsked = true;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// The upper bound is exclusive; an empty range gives the lower bound.
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		/// A force on a body of mass 1, applied at once.
		public void AddForce(Vector3 force) => velocity += force;
	}

	public class Collision {
		public GameObject gameObject;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;

		/// Host: a collision with other, meeting at that relative velocity.
		public Collision(GameObject other, Vector3 relativeVelocity) {
			gameObject = other;
			rigidbody = other.GetComponent<Rigidbody>();
			this.relativeVelocity = relativeVelocity;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
		public Color color = new Color(1, 1, 1);
	}

	public class AudioClip : Object { }
}
