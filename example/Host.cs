/*
 * Plays Unity's part for the app: loads a scene from the scene table, runs frames, takes a person's
 * input as commands and prints what the screen shows. PATH is names from a root down, '/'-separated;
 * "Name#N" picks the N-th of siblings that share a name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace AppHost
{
	/// <summary>
	/// Engine state lives in PlayerLoop's statics, so constructing a Host resets it and sends all
	/// printing to this Host's writer.
	/// </summary>
	public class Host
	{
		static readonly string[] PathCommands = { "click", "type", "select", "touch", "pinch", "drag", "press" };
		/// <summary>
		/// SceneManager.sceneLoaded is static and Reset leaves it alone, so the handler is added
		/// once per process; adding it per Host would build each scene once per Host created.
		/// </summary>
		static bool sceneTableHooked;
		readonly StringWriter output = new StringWriter();

		public Host(string firstScene = "MainScene")
		{
			PlayerLoop.Reset();
			PlayerLoop.Out = output;
			PlayerLoop.PrefabLoaded = SceneTable.FillPrefab;
			if (!sceneTableHooked)
			{
				// FinishSceneLoad raises this after destroying the old roots that are not kept, so
				// BuildScene fills a cleared scene.
				SceneManager.sceneLoaded += (scene, mode) => SceneTable.BuildScene(scene.name);
				sceneTableHooked = true;
			}
			PlayerLoop.LoadScene(firstScene);
			// Four frames at the default 0.05 s, so the new objects' Start and Update have run
			// before the first command.
			RunFor(0.2f);
		}

		public bool HasQuit => PlayerLoop.quit;

		/// <summary>What the host printed since the last call: scene loads, events, URLs, quit.</summary>
		public string TakeOutput()
		{
			string text = output.ToString();
			output.GetStringBuilder().Clear();
			return text;
		}

		/// <summary>Runs one command, then frames; returns what it printed.</summary>
		public string Run(string line)
		{
			// At most three parts, so the last keeps its spaces: "type Canvas/Name John Smith"
			// gives type, Canvas/Name and "John Smith"; a PATH therefore cannot contain spaces.
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			// An exception, such as Visible's ArgumentException, is printed by Guard as an
			// "exception:" line and the frames below still run; a blank line only runs frames.
			if (words.Length > 0) PlayerLoop.Guard(() => Execute(words));
			RunFor(0.2f);
			return TakeOutput();
		}

		void Execute(string[] w)
		{
			string arg = w.Length > 1 ? w[1] : string.Empty;
			// Path commands resolve their object before the switch, so a bad or hidden path stops
			// the command before it has any effect.
			GameObject target = PathCommands.Contains(w[0]) ? Visible(arg) : null;
			switch (w[0])
			{
				case "show": PlayerLoop.Print(Show()); break;
				case "click": Click(target); break;
				case "type":
					var input = target.GetComponent<InputField>();
					input.text = w.Length > 2 ? w[2] : string.Empty;
					if (input.touchScreenKeyboard != null) input.touchScreenKeyboard.done = true;
					input.onEndEdit.Invoke(input.text);
					break;
				case "select":
					var dropdown = target.GetComponent<Dropdown>();
					dropdown.value = int.Parse(w[2]);
					UnityEngine.Object.Destroy(dropdown.transform.Find("Dropdown List").gameObject);
					break;
				// Always Escape, whatever follows; it enters Input.keysDown at the start of the
				// next frame and is cleared at that frame's end, so scripts see it for one frame.
				case "key": PlayerLoop.PressKey(KeyCode.Escape); break;
				// Invariant culture, so "wait 0.5" parses in any locale; that runs 10 frames.
				case "wait": RunFor(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "pause": PlayerLoop.Broadcast("OnApplicationPause", true); break;
				case "resume": PlayerLoop.Broadcast("OnApplicationPause", false); break;
				case "quit": Application.Quit(); break;
				case "gui": PlayerLoop.PressGui(string.Join(" ", w.Skip(1))); break;
				case "touch":
					Point(target);
					// RunFrame takes one queued array per frame: the touch begins on the next
					// frame and ends on the one after.
					PlayerLoop.TouchFrames.Enqueue(new[] { new Touch { phase = TouchPhase.Began } });
					PlayerLoop.TouchFrames.Enqueue(new[] { new Touch { phase = TouchPhase.Ended } });
					break;
				case "pinch":
					Point(target);
					bool grow = w.Length > 2 && w[2] == "out";
					for (int i = 0; i < 4; i++)
					{
						// The fingers sit spread px either side of (540,600): for "out" spread
						// goes 100, 150, 200, 250, widening their gap from 200 to 500; any other
						// third word runs it backwards.
						float spread = 100 + (grow ? i : 3 - i) * 50;
						var center = new Vector2(540, 600);
						PlayerLoop.TouchFrames.Enqueue(new[] {
							new Touch { position = center - new Vector2(spread, 0), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved },
							new Touch { position = center + new Vector2(spread, 0), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } });
					}
					break;
				case "drag":
					string[] d = (w.Length > 2 ? w[2] : "0 0").Split(' ');
					// The third word is "dx dy", default "0 0": "drag PATH 30 -10" sends a single
					// OnDrag with delta (30,-10) between begin and end.
					var drag = new PointerEventData(EventSystem.current) { delta = new Vector2(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture)) };
					Send<IBeginDragHandler>(target, h => h.OnBeginDrag(drag));
					Send<IDragHandler>(target, h => h.OnDrag(drag));
					Send<IEndDragHandler>(target, h => h.OnEndDrag(drag));
					break;
				case "press":
					var pointer = new PointerEventData(EventSystem.current);
					Send<IPointerDownHandler>(target, h => h.OnPointerDown(pointer));
					Send<IPointerUpHandler>(target, h => h.OnPointerUp(pointer));
					Send<IPointerClickHandler>(target, h => h.OnPointerClick(pointer));
					break;
				default: PlayerLoop.Print("unknown command: " + w[0]); break;
			}
		}

		void RunFor(float seconds)
		{
			// The 1e-4 margin absorbs float drift in t, so 0.2 s at 0.05 s frames gives four
			// frames even if the sum lands just under 0.2.
			for (float t = 0; t < seconds - 1e-4f && !PlayerLoop.quit; t += PlayerLoop.FrameTime) PlayerLoop.RunFrame();
		}

		static void Click(GameObject target)
		{
			var toggle = Get<Toggle>(target);
			if (Get<Button>(target) is Button button) button.onClick.Invoke();
			else if (toggle != null) toggle.isOn = !toggle.isOn;
			else PlayerLoop.Print("not a button or toggle: " + target.name);
		}

		// A raycast under the finger hits the object and what lies behind it, its parents.
		static void Point(GameObject target)
		{
			PlayerLoop.RaycastHits = new List<GameObject>();
			for (Transform t = target.transform; t != null; t = t.parent) PlayerLoop.RaycastHits.Add(t.gameObject);
		}

		// As Unity's event system does, the event goes to the nearest object up the hierarchy that handles it.
		static void Send<T>(GameObject target, Action<T> handle)
		{
			for (Transform t = target.transform; t != null; t = t.parent)
			{
				var handlers = t.gameObject.GetComponents<MonoBehaviour>().OfType<T>().ToList();
				// Objects without a handler of type T are passed over; the first one that has any
				// gets every such handler called, and the walk ends there.
				if (handlers.Count == 0) continue;
				handlers.ForEach(handle);
				return;
			}
		}

		public static GameObject Find(string path)
		{
			IEnumerable<GameObject> level = PlayerLoop.Roots;
			GameObject found = null;
			foreach (string part in path.Split('/'))
			{
				string[] nameAndIndex = part.Split('#');
				// N is 1-based as Segment writes it; without # the first match is taken, and "#0"
				// gives index -1, which ElementAtOrDefault answers with null.
				int index = nameAndIndex.Length > 1 ? int.Parse(nameAndIndex[1]) - 1 : 0;
				found = level.Where(g => g.name == nameAndIndex[0]).ElementAtOrDefault(index);
				if (found == null) return null;
				level = Children(found);
			}
			return found;
		}

		static GameObject Visible(string path)
		{
			GameObject target = Find(path);
			if (target == null || !target.activeInHierarchy) throw new ArgumentException("nothing visible at " + path);
			return target;
		}

		static IEnumerable<GameObject> Children(GameObject g) =>
			Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject);

		/// <summary>Each visible object with a text or a control: its path, kind and text or state.</summary>
		public static string Show()
		{
			var text = new StringBuilder();
			void Visit(GameObject g, string path)
			{
				if (!g.activeInHierarchy) return;
				string line = Describe(g);
				if (line != null) text.Append(path).Append(' ').AppendLine(line);
				// Child paths are built with Segment, so each printed path can be fed back to
				// Find.
				foreach (var child in Children(g)) Visit(child, path + "/" + Segment(child));
			}
			foreach (GameObject root in PlayerLoop.Roots.ToList()) Visit(root, Segment(root));
			return text.ToString().TrimEnd('\n');
		}

		static string Segment(GameObject g)
		{
			IEnumerable<GameObject> siblings = g.transform.parent == null ? PlayerLoop.Roots : Children(g.transform.parent.gameObject);
			var same = siblings.Where(s => s.name == g.name).ToList();
			// N is the 1-based place among same-named siblings: two roots named Canvas print as
			// Canvas#1 and Canvas#2, a lone one as plain Canvas.
			return same.Count > 1 ? g.name + "#" + (same.IndexOf(g) + 1) : g.name;
		}

		static T Get<T>(GameObject g) => g.GetComponents<T>().FirstOrDefault();

		static string Describe(GameObject g)
		{
			string label = Get<Text>(g)?.text;
			label = label?.Replace("\n", "\\n");
			// The first matching kind wins, so a Button shows its own Text as its label, and a
			// plain Text line appears only when no control is present.
			if (Get<Button>(g) != null) return "[Button] " + label;
			if (Get<Toggle>(g) is Toggle toggle) return "[Toggle] " + (toggle.isOn ? "on" : "off");
			if (Get<InputField>(g) is InputField input) return "[InputField] " + input.text;
			if (Get<ScrollRect>(g) is ScrollRect scrollRect) return "[ScrollRect] content at " + scrollRect.content.localPosition;
			if (Get<Dropdown>(g) is Dropdown dropdown) return "[Dropdown] " + dropdown.value + " " + dropdown.captionText.text;
			if (!string.IsNullOrEmpty(label)) return "[Text] " + label;
			Sprite sprite = Get<Image>(g)?.sprite;
			if (sprite == null) return null;
			var rect = (RectTransform)g.transform;
			// An unnamed sprite is shown by its texture size; the inset is added only when it is
			// non-zero.
			return "[Image] " + (sprite.name.Length > 0 ? sprite.name : sprite.texture.width + "x" + sprite.texture.height)
				+ ", " + rect.sizeDelta.x + "x" + rect.sizeDelta.y + (rect.inset.x != 0 || rect.inset.y != 0 ? " at " + rect.inset : "");
		}
	}
}
