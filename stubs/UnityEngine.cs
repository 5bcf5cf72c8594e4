/*
 * Stand-in for the Unity engine (UnityEngine core): objects and their hierarchy, behaviours and their
 * lifecycle, resources, input, player prefs and application services. There is no rendering
 * and no layout; PlayerLoop runs the frames for the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string m_name = string.Empty;
		public virtual string name { get => m_name; set => m_name = value; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Only a GameObject can be cloned here, and any other object fails the cast; Unity's
		/// Instantiate also takes a component and clones it together with its object.
		/// </summary>
		public static Object Instantiate(Object original) => PlayerLoop.Clone((GameObject)original);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static void Destroy(Object obj) => PlayerLoop.destroyQueue.Add(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is Component c ? c.transform : ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			PlayerLoop.kept.Add(t.gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool isSceneRoot)
		{
			this.name = name;
			// Every object gets a RectTransform here; Unity gives a new GameObject a plain
			// Transform.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			if (isSceneRoot) PlayerLoop.roots.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null ? PlayerLoop.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) PlayerLoop.Activated(this);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		// A component class that is not there is added, as the scene or prefab would hold it; an
		// interface gives the component that implements it, or null.
		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(type.IsInstanceOfType);
			if (found != null || type.IsInterface || type.IsAbstract) return found;
			return AddComponent(type);
		}

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// When nothing in the tree holds T, this falls back to GetComponent, which adds a
		/// component class; Unity returns null instead.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			Component found = PlayerLoop.Descendants(this).Where(g => g == this || g.activeInHierarchy)
				.SelectMany(g => g.components).FirstOrDefault(typeof(T).IsInstanceOfType);
			return found != null ? (T)(object)found : GetComponent<T>();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) PlayerLoop.Wake(behaviour);
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				PlayerLoop.Call(behaviour, methodName, value);
		}

		// A path starts at a root object; a plain name is looked for among all active objects. What is
		// not there is created where the scene would hold it.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/', 2);
			if (parts.Length == 1)
			{
				GameObject found = PlayerLoop.roots.ToList().SelectMany(PlayerLoop.Descendants)
					.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
				return found ?? new GameObject(name);
			}
			GameObject root = PlayerLoop.roots.FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy) ?? new GameObject(parts[0]);
			return root.transform.Find(parts[1]).gameObject;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) =>
			PlayerLoop.Post(() => { if (this != null) PlayerLoop.Call(this, methodName); }, time);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// A missing child on the path is created and attached here; Unity's Transform.Find returns
		/// null.
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.children.FirstOrDefault(c => c.name == part);
				if (next == null)
				{
					next = new GameObject(part, false).transform;
					next.SetParent(current, false);
				}
				current = next;
			}
			return current;
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			bool was = gameObject.activeInHierarchy;
			if (parent != null) parent.children.Remove(this);
			else PlayerLoop.roots.Remove(gameObject);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			else PlayerLoop.roots.Add(gameObject);
			if (!was && gameObject.activeInHierarchy) PlayerLoop.Activated(gameObject);
		}

		public void SetSiblingIndex(int index)
		{
			if (parent == null) return;
			parent.children.Remove(this);
			parent.children.Insert(Math.Min(index, parent.children.Count), this);
		}
	}

	// No layout engine: a rect is its size, placed by the insets it was given from its parent's edges.
	public class RectTransform : Transform
	{
		public enum Edge { Left, Right, Top, Bottom }
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 offsetMin, offsetMax;
		public Vector2 inset;
		public Rect rect => new Rect(inset.x, inset.y, sizeDelta.x, sizeDelta.y);

		public void SetInsetAndSizeFromParentEdge(Edge edge, float insetValue, float size)
		{
			if (edge == Edge.Left || edge == Edge.Right) { inset.x = insetValue; sizeDelta.x = size; }
			else { inset.y = insetValue; sizeDelta.y = size; }
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>
		/// The camera is ignored, the point is only shifted by the rect's insets, and the answer is
		/// always true; Unity maps the point through the rect's transform and can return false.
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - rect.inset;
			return true;
		}
	}

	public class Camera : Component { }

	public class TextAsset : Object
	{
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public byte[] bytes { get; internal set; }
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>
		/// Nothing is decoded and the size stays as constructed; Unity's LoadImage reads the image,
		/// resizes the texture to it and returns false on data it cannot read.
		/// </summary>
		public bool LoadImage(byte[] bytes)
		{
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, name = texture.name };
	}

	// Files under Resources/ by path without extension; a prefab path gives an empty GameObject that
	// the host fills as the prefab would be.
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			string basePath = Path.Combine(PlayerLoop.ResourcesRoot, path);
			foreach (string ext in new[] { ".xml", ".txt", ".bytes", ".png" })
			{
				if (!File.Exists(basePath + ext)) continue;
				byte[] bytes = File.ReadAllBytes(basePath + ext);
				Object asset = ext == ".png" ? PngTexture(bytes) : new TextAsset { bytes = bytes };
				asset.name = path;
				if (type.IsInstanceOfType(asset)) return asset;
			}
			if (!path.StartsWith("Prefabs/") || !type.IsAssignableFrom(typeof(GameObject))) return null;
			if (!prefabs.TryGetValue(path, out GameObject prefab))
			{
				prefab = new GameObject(Path.GetFileName(path), false);
				PlayerLoop.PrefabLoaded?.Invoke(path, prefab);
				prefabs[path] = prefab;
			}
			return prefab;
		}

		static Texture2D PngTexture(byte[] bytes)
		{
			int Read(int at) => bytes.Length < at + 4 ? 0 : (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
			var texture = new Texture2D(Read(16), Read(20));
			texture.LoadImage(bytes);
			return texture;
		}
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
					?? Path.Combine(Path.GetTempPath(), "com.company.product", "files");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// This only prints; Unity hands the address to the system to open.
		/// </summary>
		public static void OpenURL(string url) => PlayerLoop.Print("open url: " + url);

		public static void Quit()
		{
			if (PlayerLoop.quit) return;
			PlayerLoop.quit = true;
			PlayerLoop.Broadcast("OnApplicationQuit");
			PlayerLoop.Print("quit");
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for one run; Unity's PlayerPrefs keep them on disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static string GetString(string key) => values.TryGetValue(key, out object v) ? v as string ?? string.Empty : string.Empty;
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => PlayerLoop.Print("log: " + message);
		public static void LogError(object message) => PlayerLoop.Print("error: " + message);
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public enum TouchScreenKeyboardType { Default, NumbersAndPunctuation, NumberPad }

	public class TouchScreenKeyboard
	{
		public bool done;
	}

	public static class GUI
	{
		// True once, in the frame after the host pressed the button with this caption.
		public static bool Button(Rect position, string text) => PlayerLoop.guiPresses.Remove(text);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color red => new Color(1, 0, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
