// Stand-in for the Unity engine, which does not run here: a plain engine that lets the scripts in
// src/ run, with only the members they, iTween and the host call. Host is the player's part: the
// scene list, loading, the frame loop and the input of one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<(string name, Action setup)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>();
		public static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int loaded;
		public static bool quit;
		public static KeyCode? key;
		public static string click;
		static double time;
		static bool inFrame, loading;
		static int? pending;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();

		public static void Load(int index)
		{
			if (index < 0 || index >= scenes.Count)
				throw new ArgumentException("no scene " + index);
			if (inFrame)
			{
				pending = index;
				return;
			}
			objects.Clear();
			routines.Clear();
			loaded = index;
			loading = true;
			scenes[index].setup();
			loading = false;
			foreach (var o in objects.ToList())
				Wake(o);
		}

		// Awake (once) and OnEnable for the scripts of an object that is active now.
		internal static void Wake(GameObject o)
		{
			if (loading || !o.activeInHierarchy)
				return;
			foreach (var b in o.GetComponents<MonoBehaviour>())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				Call(b, "OnEnable");
			}
		}

		// input is the player's action of this frame (a UI click, a collision), taken after Start.
		public static void Frame(Action input = null)
		{
			inFrame = true;
			time += Time.deltaTime;
			foreach (var b in Live().Where(b => !b.startCalled))
			{
				b.startCalled = true;
				Call(b, "Start");
			}
			input?.Invoke();
			foreach (var b in Live().Where(b => b.startCalled))
				Call(b, "Update");
			foreach (var r in routines.Where(r => r.at <= time + 1e-6).ToList())
			{
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			// Unity moves bodies in its fixed physics step before Update and resolves collisions
			// there; here velocity times deltaTime is added after Update, with no collisions.
			foreach (var o in objects.Where(o => o.activeInHierarchy && o.rigidbody).ToList())
				o.transform.position += o.rigidbody.velocity * Time.deltaTime;
			drawn.Clear();
			foreach (var b in Live().Where(b => b.startCalled))
				Call(b, "OnGUI");
			key = null;
			click = null;
			inFrame = false;
			if (pending is int next)
			{
				pending = null;
				Load(next);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime / 2)));
		}

		static List<MonoBehaviour> Live() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

		static void Call(MonoBehaviour b, string method)
		{
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
					?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// Unity's Destroy takes effect at the end of the frame; here the component is removed at
		/// once.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is Component c)
				c.gameObject.components.Remove(c);
			o.destroyed = true;
			foreach (var d in Host.objects.Where(x => x.Gone).ToList())
			{
				d.destroyed = true;
				Host.objects.Remove(d);
			}
		}

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => o is Object x && this == x;
		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, params Type[] with)
		{
			this.name = name;
			transform = with.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		internal bool Gone => destroyed || (transform.parent != null && transform.parent.gameObject.Gone);
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		/// <summary>
		/// Unity also calls OnDisable when an object is deactivated; this stub never does.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (var o in Host.objects.Where(o => o.activeInHierarchy && o.transform.IsChildOf(transform)).ToList())
				Host.Wake(o);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy)
				Host.Wake(this);
			return c;
		}

		/// <summary>
		/// Unity's SendMessage by default logs an error when no script has the method; here nothing
		/// happens.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (var b in GetComponents<MonoBehaviour>())
			{
				var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, startCalled;
		public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			// Parent rotation and scale are ignored here; Unity's position applies them.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
			}
		}

		public bool IsChildOf(Transform t) => this == t || (parent != null && parent.IsChildOf(t));
	}

	public class RectTransform : Transform { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) => gameObject = other;
	}

	public class Sprite : Object { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Rect
	{
		/// <summary>
		/// The rectangle is dropped, whereas Unity's Rect keeps its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public static class GUI
	{
		// A button is named by its label, or by its style's name when the label is empty.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string label = text == "" ? style.name : text;
			Host.drawn.Add("Button " + label);
			return Host.click == label;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Host.drawn.Add("Box " + text);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.key == key;
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => Host.prefs.TryGetValue(key, out int v) ? v : defaultValue;
		/// <summary>
		/// Prefs live only in memory here; Unity's PlayerPrefs persist them.
		/// </summary>
		public static void SetInt(string key, int value) => Host.prefs[key] = value;
	}

	public static class Application
	{
		public static string loadedLevelName => Host.scenes[Host.loaded].name;
		public static int loadedLevel => Host.loaded;
		public static void LoadLevel(int index) => Host.Load(index);
		public static void LoadLevel(string name) => Host.Load(Host.scenes.FindIndex(s => s.name == name));
		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => Host.quit = true;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1920 by 1080, where Unity reports the real screen size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 0.02 s each frame; Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so draws repeat from one run to the next; Unity seeds its own generator.
		/// </summary>
		static readonly System.Random random = new System.Random(0);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
