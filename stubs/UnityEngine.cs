// Stand-in for the Unity engine, not the engine itself: only what the game's scripts and the
// example call, done plainly. Nothing is drawn; colliders are axis-aligned boxes, bodies fall
// without collision response, and sounds, links, particles and logs are printed lines. Engine at
// the end is the host's side: scenes, frames, taps and button presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
			return new Quaternion { w = (float)(cy * cx * cz + sy * sx * sz), x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz), z = (float)(cy * cx * sz - sy * sx * cz) };
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position, rotation);
		/// <summary>
		/// Only a GameObject is taken here, and the cast throws for a component, which Unity can
		/// destroy on its own.
		/// </summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
		public static T[] FindObjectsOfType<T>() where T : Component => Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnDisable and OnEnable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		/// <summary>
		/// No Awake is sent here, unlike Unity, which awakes a component added to an active object
		/// at once; only Engine.Load and Instantiate send Awake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	// Positions are world positions; the parent only carries whether the object is active.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.calls.Add(new Engine.Call { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		// Runs to the first yield; every yield resumes after the next physics step (the scripts
		// yield only WaitForFixedUpdate).
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add((gameObject, routine));
		}
		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForFixedUpdate { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AudioListener : Component { }
	public class Renderer : Component { public bool enabled = true; }
	public class ParticleSystem : Component { public void Play() => Console.WriteLine(name + " plays"); }

	public class AudioSource : Component
	{
		public bool mute;
		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) Console.WriteLine("sound " + clip?.name);
		}
	}

	public class Collider : Component { public bool isTrigger; }
	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }
	public class Rigidbody : Component { public bool useGravity = true, isKinematic; public Vector3 velocity; }
	public class Collision { public Vector3 relativeVelocity; }
	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Vector3 point; public Collider collider; }

	// Orthographic, looking along +z; screen pixels count from the bottom left.
	public class Camera : Component
	{
		/// <summary>
		/// Fixed pixel size and always orthographic, unlike Unity, whose camera takes its size from
		/// the screen and is perspective by default with orthographic size 5.
		/// </summary>
		public float orthographicSize = 3;
		public int pixelWidth = 800, pixelHeight = 600;
		/// <summary>
		/// The first active camera, tagged or not; Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float unit = orthographicSize * 2 / pixelHeight;
			return new Ray { origin = transform.position + new Vector3((pos.x - pixelWidth / 2f) * unit, (pos.y - pixelHeight / 2f) * unit, 0), direction = new Vector3(0, 0, 1) };
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest active box in front of the ray's origin; rays here look along +z.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var box in Object.FindObjectsOfType<BoxCollider>())
			{
				Vector3 p = box.transform.position, half = box.size * 0.5f;
				float z = p.z - half.z;
				// The ray's direction and each box's rotation are ignored, while Unity casts along
				// the direction against rotated colliders.
				if (Math.Abs(ray.origin.x - p.x) > half.x || Math.Abs(ray.origin.y - p.y) > half.y || z < ray.origin.z || z >= nearest) continue;
				nearest = z;
				hit.point = new Vector3(ray.origin.x, ray.origin.y, z);
				hit.collider = box;
			}
			return hit.collider != null;
		}
	}

	public enum KeyCode { Mouse0 }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool released;
		/// <summary>
		/// The key is ignored: any tap or button press reads as a release for that one frame, while
		/// Unity checks the given key.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => released;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 seconds times timeScale; in Unity it is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => Engine.frame * timeScale;
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();
		public static int Range(int min, int max) => numbers.Next(min, max);
		public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void LoadLevel(string name) => Engine.next = name;
	}

	// Ints kept in a file beside the executable, read back on the next run.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> values;
		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static void SetInt(string key, int value) => Values[key] = value;
		public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() => Values.Clear();
		/// <summary>
		/// Nothing reaches the file without Save; Unity also writes preferences when the
		/// application quits.
		/// </summary>
		public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
	}

	// The host's side: the start registers scenes and drives frames, taps and button presses.
	public static class Engine
	{
		public const float frame = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		internal static readonly List<Call> calls = new List<Call>();
		internal static readonly List<(GameObject owner, IEnumerator routine)> routines = new List<(GameObject, IEnumerator)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static double now;
		internal static string next;

		internal class Call { public MonoBehaviour target; public string method; public double due; public float rate; }

		public static void Load(string name)
		{
			Console.WriteLine("scene " + name);
			next = null;
			scene.Clear(); doomed.Clear(); calls.Clear(); routines.Clear(); touching.Clear();
			Application.loadedLevelName = name;
			scenes[name]();
			foreach (var go in scene.ToArray()) Awaken(go);
		}

		// An asset, such as the coin prefab: kept out of the scene, so never found or updated.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			scene.Remove(go);
			return go;
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.released = true;
			Frame();
		}

		// Presses an active UI button: the pointer is over UI for that frame.
		public static bool Press(string name)
		{
			var button = GameObject.Find(name)?.GetComponent<UI.Button>();
			if (button == null) return false;
			EventSystems.EventSystem.pointerOverUI = Input.released = true;
			Frame(button.onClick);
			return true;
		}

		// Start, physics, coroutines, the frame's click, Update, due invokes, then destroys and
		// a scene load.
		public static void Frame(Action click = null)
		{
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			float dt = Time.deltaTime;
			Step(dt);
			var resumed = routines.ToArray();
			routines.Clear();
			foreach (var (owner, routine) in resumed)
				if (Alive(owner) && routine.MoveNext()) routines.Add((owner, routine));
			now += dt;
			click?.Invoke();
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Send(b, "Update");
			foreach (var call in calls.ToArray())
				while (call.due <= now && calls.Contains(call))
				{
					if (!Alive(call.target.gameObject)) { calls.Remove(call); break; }
					if (call.rate < 0) calls.Remove(call);
					else call.due += call.rate;
					Send(call.target, call.method);
				}
			Input.released = EventSystems.EventSystem.pointerOverUI = false;
			scene.RemoveAll(doomed.Contains);
			doomed.Clear();
			if (next != null) Load(next);
		}

		static bool Alive(GameObject go) => scene.Contains(go) && !doomed.Contains(go);

		// Bodies move; each new overlap of two boxes, one of them on a body, is a trigger entry
		// when either box is a trigger and a collision otherwise.
		static void Step(float dt)
		{
			// Bodies pass through everything: an overlap only sends messages, while Unity also
			// pushes the bodies apart.
			foreach (var body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic) { body.velocity = new Vector3(); continue; }
				if (body.useGravity) body.velocity += Physics.gravity * dt;
				body.transform.position += body.velocity * dt;
			}
			var boxes = Object.FindObjectsOfType<BoxCollider>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
					if (ra == null && rb == null) continue;
					if (!Overlap(a, b)) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					var hit = new Collision { relativeVelocity = (ra?.velocity ?? new Vector3()) - (rb?.velocity ?? new Vector3()) };
					Send(a.gameObject, "OnCollisionEnter", hit);
					Send(b.gameObject, "OnCollisionEnter", hit);
				}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components)
			{
				var c = component.Copy();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			Awaken(copy);
			return copy;
		}

		static void Awaken(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				Send(c, "Main");
				Send(c, "Awake");
			}
		}

		internal static void Send(GameObject go, string message, object arg = null)
		{
			foreach (var c in go.components.ToArray()) Send(c, message, arg);
		}

		// A message by name, public or not, with its one parameter or without.
		static void Send(Component c, string message, object arg = null)
		{
			var m = c.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Image : Component { public Sprite sprite; }
	public class Button : Component { public Action onClick; }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		internal static bool pointerOverUI;
		public static EventSystem current => Object.FindObjectsOfType<EventSystem>().FirstOrDefault();
		/// <summary>
		/// True only in a frame started by Engine.Press, wherever the pointer is; Unity tests the
		/// pointer against UI objects.
		/// </summary>
		public bool IsPointerOverGameObject() => pointerOverUI;
	}
}
