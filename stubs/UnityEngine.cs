// Stand-in for the Unity engine: only the members the game's scripts call, plus Engine, the host's
// side. No rendering, physics or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A live copy of the (inactive) template, its components' field values copied.
		public static GameObject Instantiate(GameObject original)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			foreach (var c in copy.components) c.gameObject = copy;
			copy.SetActive(true);
			Engine.objects.Add(copy);
			return copy;
		}

		public static void Destroy(GameObject obj, float t) => obj.dieAt = Engine.time + t;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new();
		internal float dieAt = float.MaxValue;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method, private or not, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Camera camera => gameObject.GetComponent<Camera>();
		public string tag => gameObject.tag;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal IEnumerator routine;

		// Runs the coroutine to its first yield, then one step a frame.
		public void StartCoroutine(string methodName)
		{
			routine = (IEnumerator)Engine.Call(this, methodName);
			if (!routine.MoveNext()) routine = null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(float x, float y, float z) => velocity = new Vector3(velocity.x + x, velocity.y + y, velocity.z + z);
	}

	// A cube of this size around the object's position.
	public class Collider : Component
	{
		public float size = 1;

		internal bool Touches(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Max(Math.Max(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y)), Math.Abs(a.z - b.z)) * 2 < size + other.size;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public static Camera main => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

		// The camera's position at the screen's centre, 2 * orthographicSize world units high.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float scale = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + (p.x - c.x) * scale, Screen.height / 2f + (p.y - c.y) * scale, p.z - c.z);
		}
	}

	public record struct Vector3(float x, float y, float z);
	public record struct Rect(float x, float y, float width, float height);
	public enum KeyCode { Escape }

	public static class Screen { public static int width = 1000, height = 500; }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
		public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
	}

	// Each key kept in its own small file, KEY.pref, in the working folder.
	public static class PlayerPrefs
	{
		public static int GetInt(string key) => File.Exists(key + ".pref") ? int.Parse(File.ReadAllText(key + ".pref")) : 0;
		public static void SetInt(string key, int value) => File.WriteAllText(key + ".pref", value.ToString());
	}

	public static class Application
	{
		// Clears the scene and builds the named level with the builder the host registered.
		public static void LoadLevel(string name)
		{
			foreach (var o in Engine.objects) o.SetActive(false);
			Engine.objects.Clear();
			Engine.levels[Engine.level = name]();
		}

		public static void Quit() => Engine.quit = true;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	// The host's side: the scene's objects, the levels it registers, the keys it presses this frame,
	// and the frame step.
	public static class Engine
	{
		public static float frameTime = 0.02f, time;
		public static string level;
		public static bool quit;
		public static readonly List<GameObject> objects = new();
		public static readonly Dictionary<string, Action> levels = new();
		public static readonly HashSet<KeyCode> keys = new();
		static HashSet<(Collider, Collider)> touching = new();

		internal static object Call(Component target, string method, object value = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Start once for each newly active behaviour, then Update, coroutine steps, LateUpdate,
		// trigger entries and due destroys; inactive objects get none of it.
		public static void Frame()
		{
			var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf) Call(b, "Update");
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf && b.routine != null && !b.routine.MoveNext()) b.routine = null;
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf) Call(b, "LateUpdate");
			var colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
				foreach (var b in colliders.SkipWhile(c => c != a).Skip(1))
					if (a.Touches(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
			touching = now;
			time += Time.deltaTime;
			objects.RemoveAll(o => o.dieAt <= time);
		}
	}
}
