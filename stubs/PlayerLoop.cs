/*
 * Stand-in for the Unity player's frame loop: what the engine does between and around the scripts.
 * A frame runs pending Starts, Update, LateUpdate, OnGUI, due Invokes and posted answers, tweens, then the
 * frame's Destroys and a pending scene load. The host drives it and feeds it input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static float FrameTime = 0.05f;
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static TextWriter Out = Console.Out;
		/// <summary>Fills a prefab asset (path, empty object) the first time it is loaded.</summary>
		public static Action<string, GameObject> PrefabLoaded;
		/// <summary>What a raycast under the pointer hits, topmost first.</summary>
		public static List<GameObject> RaycastHits = new List<GameObject>();
		public static readonly Queue<Touch[]> TouchFrames = new Queue<Touch[]>();
		public static bool quit { get; internal set; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly HashSet<string> guiPresses = new HashSet<string>();
		static readonly List<(float time, Action action)> posts = new List<(float, Action)>();
		static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static string pendingScene;
		static float time;

		public static IReadOnlyList<GameObject> Roots => roots;

		public static void Print(string line)
		{
			Out.WriteLine(line);
		}

		public static void Reset()
		{
			roots.Clear(); kept.Clear(); destroyQueue.Clear(); posts.Clear(); guiPresses.Clear();
			pendingKeys.Clear(); Input.keysDown.Clear(); TouchFrames.Clear(); RaycastHits.Clear();
			Input.touches = new Touch[0];
			PlayerPrefs.values.Clear(); DG.Tweening.TweenRunner.tweens.Clear();
			quit = false; pendingScene = null; time = 0;
		}

		public static void PressKey(KeyCode key) => pendingKeys.Add(key);
		public static void PressGui(string caption) => guiPresses.Add(caption);

		/// <summary>Loads a scene now, as the player does at start.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = name;
			FinishSceneLoad();
		}

		public static void RunFrame()
		{
			time += FrameTime;
			Input.keysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();
			Input.touches = TouchFrames.Count > 0 ? TouchFrames.Dequeue() : new Touch[0];

			var behaviours = ActiveBehaviours();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "Update");
			foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "LateUpdate");
			// OnGUI runs once per frame here; Unity calls it several times per frame, once for
			// each GUI event such as layout and repaint.
			foreach (var b in ActiveBehaviours()) Call(b, "OnGUI");

			foreach (var post in posts.Where(p => p.time <= time).ToList())
			{
				posts.Remove(post);
				Guard(post.action);
			}
			DG.Tweening.TweenRunner.Tick(FrameTime);

			foreach (Object obj in destroyQueue.ToList()) DestroyNow(obj);
			destroyQueue.Clear();
			Input.keysDown.Clear();
			FinishSceneLoad();
		}

		static void FinishSceneLoad()
		{
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject root in roots.Where(r => !kept.Contains(r)).ToList()) DestroyNow(root);
			Print("scene: " + name);
			SceneManager.RaiseLoaded(name);
		}

		/// <summary>Sends a message to every active behaviour, as the player does for pause and quit.</summary>
		public static void Broadcast(string methodName, params object[] args)
		{
			foreach (var b in ActiveBehaviours()) Call(b, methodName, args);
		}

		public static IEnumerable<GameObject> Descendants(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject g in Descendants(child.gameObject)) yield return g;
		}

		static List<MonoBehaviour> ActiveBehaviours() =>
			roots.ToList().SelectMany(Descendants).Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static void Post(Action action, float delay) => posts.Add((time + delay, action));

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			Call(behaviour, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			foreach (GameObject g in Descendants(go).Where(g => g.activeInHierarchy).ToList())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
		{
			for (Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				if (method == null) continue;
				Guard(() => method.Invoke(behaviour, args));
				return;
			}
		}

		/// <summary>As in the player, an exception in a script is logged and the frame goes on.</summary>
		public static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
				Print("exception: " + e.GetType().Name + ": " + e.Message + " " + where);
			}
		}

		internal static GameObject Clone(GameObject original)
		{
			GameObject copy = CloneTree(original);
			copy.name = original.name + "(Clone)";
			roots.Add(copy);
			if (copy.activeInHierarchy) Activated(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original)
		{
			var copy = new GameObject(original.name, false) { active = original.active, tag = original.tag };
			CopyFields(original.transform, copy.transform);
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				var component = (Component)Activator.CreateInstance(c.GetType(), true);
				component.gameObject = copy;
				CopyFields(c, component);
				copy.components.Add(component);
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject).transform.SetParent(copy.transform, false);
			return copy;
		}

		// The serialized values: plain values and strings; events and references start anew.
		static void CopyFields(object from, object to)
		{
			// Reference fields are not copied, unlike Unity's Instantiate, which copies them and
			// points references inside the copied hierarchy at the copies.
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType.IsValueType || f.FieldType == typeof(string)) f.SetValue(to, f.GetValue(from));
		}

		/// <summary>
		/// Removes and marks objects without calling OnDisable or OnDestroy, which Unity sends to
		/// destroyed scripts that were active.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj is Component component && !(obj is Transform))
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			Transform parent = go.transform.parent;
			if (parent != null) parent.children.Remove(go.transform);
			roots.Remove(go);
			kept.Remove(go);
			foreach (GameObject g in Descendants(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
		}
	}
}
