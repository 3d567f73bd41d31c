// A plain stand-in of the Unity engine: the members the game's scripts call, with the frame loop,
// the scene loading and the messages that the engine itself runs. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public enum KeyCode { Escape }

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up = new Vector3(0, 1, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public class Object
	{
		/// <summary>
		/// A destroyed component stays on its object here, because EndFrame removes only
		/// GameObjects; Unity removes the component itself.
		/// </summary>
		public static void Destroy(Object o) { Engine.doomed.Add(o); }

		public static void DontDestroyOnLoad(Object o) { Engine.kept.Add(o as GameObject ?? ((Component)o).gameObject); }

		/// <summary>Copies a prefab object with its scripts and their field values.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			// Each script is copied field by field, so a reference to another object of the prefab
			// still points at the prefab; Unity points such references at the new copy.
			foreach (Component c in prefab.components)
				copy.add(c.copy());
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class Transform
	{
		public Vector3 position, eulerAngles;
		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

		/// <summary>
		/// Unlike Unity, this calls no OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Awake runs when a script is added to an object in the scene.</summary>
		public T AddComponent<T>() where T : Component, new() { return (T)add(new T()); }

		internal Component add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even on an inactive object, while Unity waits until the object is
			// first activated.
			if (Engine.objects.Contains(this))
				Engine.call(c, "Awake");
			return c;
		}

		/// <summary>Calls the named method on each script of the object, as the UI and physics do.</summary>
		public void SendMessage(string method, object value = null)
		{
			// A method that no script has is ignored here; Unity's SendMessage logs an error when
			// a message has no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.call(b, method, value);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public bool mute;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from here on, even with no clip; Unity clears it when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static KeyCode[] released = new KeyCode[0];
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory across scene loads.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int value = 0) { return values.TryGetValue(key, out int saved) ? saved : value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("Open " + url); }
	}

	/// <summary>The host side: scenes by name, loading, and the frame loop.</summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static string pending;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Register(string name, Action builder) { scenes[name] = builder; }

		public static void Load(string name)
		{
			pending = name;
			EndFrame();
		}

		/// <summary>An object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		/// <summary>One frame in which the given keys are released.</summary>
		public static void Frame(params KeyCode[] released)
		{
			Input.released = released;
			Time.deltaTime = frameTime * Time.timeScale;
			List<MonoBehaviour> scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts)
				if (live(b) && !b.started)
				{
					b.started = true;
					call(b, "Start");
				}
			foreach (MonoBehaviour b in scripts)
				if (live(b))
					call(b, "Update");
			// Velocity is only added to the position, with no gravity, though a Unity Rigidbody
			// uses gravity by default.
			foreach (GameObject g in objects)
				if (g.activeSelf && g.GetComponent<Rigidbody>() != null)
					g.transform.position += g.GetComponent<Rigidbody>().velocity * Time.deltaTime;
			Input.released = new KeyCode[0];
			EndFrame();
		}

		/// <summary>Loads the scene asked for, then removes what was destroyed.</summary>
		public static void EndFrame()
		{
			string name = pending;
			pending = null;
			if (name != null && !scenes.ContainsKey(name))
				Debug.Log("Scene '" + name + "' couldn't be loaded: no scene has that name");
			else if (name != null)
			{
				objects.RemoveAll(g => !kept.Contains(g));
				scenes[name]();
			}
			objects.RemoveAll(doomed.Contains);
			doomed.Clear();
		}

		static bool live(MonoBehaviour b) { return b.enabled && b.gameObject.activeSelf && objects.Contains(b.gameObject); }

		internal static void call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
