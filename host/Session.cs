using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>A run of the game: the scenes on the stand-in engine, stepped at 30 frames a second of game
	/// time, driven by the host's commands (wait, call, tap, swipe, key, pause, resume, quit, show).</summary>
	public class Session
	{
		static Dictionary<FieldInfo, object> statics;

		/// <summary>Loads the title scene and runs its first frame, as Unity does before it delivers any input.</summary>
		public Session(string saveFolder)
		{
			SaveStatics();
			Engine.StaticReset = RestoreStatics;
			Engine.Reset();
			Application.persistentDataPath = saveFolder;
			Scenes.Start();
			Engine.Step();
		}

		/// <summary>Runs one command; false once the game has quit.</summary>
		public bool Run(string line)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			switch (w[0])
			{
				case "wait": Wait(float.Parse(Arg(w, 1), CultureInfo.InvariantCulture)); break;
				case "call": Call(Arg(w, 1), Arg(w, 2), w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
				case "tap": Tap(Arg(w, 1)); break;
				case "swipe": Swipe(Arg(w, 1)); break;
				case "key":
					if (Arg(w, 1) != "escape") throw new ArgumentException("only: key escape");
					Input.SetKey(KeyCode.Escape, true, true);
					Engine.Step();
					Input.SetKey(KeyCode.Escape, false, false);
					break;
				case "pause": Engine.Broadcast("OnApplicationPause", true); Engine.Step(); break;
				case "resume": Engine.Broadcast("OnApplicationPause", false); Engine.Step(); break;
				case "quit": Quit(); return false;
				case "show": Console.Write(Show(w.Length > 1 ? w[1] : null)); break;
				default: throw new ArgumentException("unknown command " + w[0]);
			}
			if (Engine.QuitRequested) { Quit(); return false; }
			return true;
		}

		static string Arg(string[] w, int i)
		{
			if (w.Length <= i) throw new ArgumentException("missing argument for " + w[0]);
			return w[i];
		}

		public void Wait(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameStep));
			for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
		}

		/// <summary>GameObject.Find; a step written name[i] takes the i-th active object of that name (from 0).</summary>
		public static GameObject Find(string path)
		{
			GameObject found = path.Contains('[') ? Indexed(path) : Engine.Find(path);
			return found ?? throw new ArgumentException("no active object " + path);
		}

		static GameObject Indexed(string path)
		{
			IEnumerable<GameObject> current = null;
			foreach (string step in path.Split('/'))
			{
				string name = step;
				int index = -1;
				int open = step.IndexOf('[');
				if (open > 0) { name = step.Substring(0, open); index = int.Parse(step.Substring(open + 1).TrimEnd(']')); }
				var matches = (current == null ? Engine.Live() : current.SelectMany(g => g.transform.Cast<Transform>().Select(t => t.gameObject)))
					.Where(g => g.name == name && g.activeInHierarchy).ToList();
				if (index >= 0) matches = index < matches.Count ? new List<GameObject> { matches[index] } : new List<GameObject>();
				current = matches;
			}
			return current.FirstOrDefault();
		}

		/// <summary>What a UI button's click does: SendMessage(METHOD[, ARG]) on the object, or GameObject.SetActive
		/// for a button wired to a window; refused where the object's Button is not interactable.</summary>
		public void Call(string path, string method, string arg)
		{
			if (method == "SetActive")
			{
				var target = Engine.Find(path, true) ?? throw new ArgumentException("no object " + path);
				target.SetActive(bool.Parse(arg ?? "true"));
				Engine.Step();
				return;
			}
			var go = Find(path);
			var button = go.GetComponent<Button>();
			if (button != null && !button.interactable) { Console.WriteLine("(the button " + path + " is not interactable)"); return; }
			var cover = Cover(go);
			if (cover != null) { Console.WriteLine("(the button " + path + " is covered by " + cover.name + ")"); return; }
			if (arg != null) go.SendMessage(method, Typed(go, method, arg));
			else if (TakesEventData(go, method)) go.SendMessage(method, new BaseEventData());
			else go.SendMessage(method);
			Engine.Step();
		}

		/// <summary>As Unity's UI raycast: an active, enabled Image drawn over the object (a later sibling whose rect,
		/// centred on its position, holds the object's position) takes the click.</summary>
		static GameObject Cover(GameObject go)
		{
			var siblings = go.transform.parent == null ? new List<Transform>() : go.transform.parent.Cast<Transform>().ToList();
			Vector3 p = go.transform.position;
			foreach (var t in siblings.Skip(siblings.IndexOf(go.transform) + 1))
			{
				var image = t.GetComponent<Image>();
				if (image == null || !image.enabled || !t.gameObject.activeInHierarchy || !(t is RectTransform r)) continue;
				Vector2 d = (Vector2)(p - t.position) + r.sizeDelta * 0.5f;
				if (d.x >= 0 && d.x < r.sizeDelta.x && d.y >= 0 && d.y < r.sizeDelta.y) return t.gameObject;
			}
			return null;
		}

		/// <summary>A button's argument has the type of the method's parameter.</summary>
		static object Typed(GameObject go, string method, string arg)
		{
			var p = go.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(m => m.Name == method && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
			if (p == typeof(string)) return arg;
			if (p != null && p.IsEnum) return Enum.Parse(p, arg);
			if (p != null && p.IsPrimitive) return Convert.ChangeType(arg, p, CultureInfo.InvariantCulture);
			return Parse(arg);
		}

		static object Parse(string arg)
		{
			if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
			if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			if (bool.TryParse(arg, out bool b)) return b;
			return arg;
		}

		/// <summary>An EventTrigger passes the event data to a method that takes it.</summary>
		static bool TakesEventData(GameObject go, string method)
		{
			return go.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Any(m => m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(BaseEventData)));
		}

		/// <summary>Press and release the pointer on the object.</summary>
		public void Tap(string path) { Tap(Find(path)); }

		public void Tap(GameObject go)
		{
			var cam = Camera.main ?? throw new ArgumentException("no camera");
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			p.z = 0;
			Input.SetMouse(p, true, true, false);
			Engine.Step();
			Input.SetMouse(p, false, false, true);
			Engine.Step();
			Input.SetMouse(p, false, false, false);
		}

		/// <summary>A drag across the screen centre.</summary>
		public void Swipe(string direction)
		{
			if (direction != "left" && direction != "right") throw new ArgumentException("swipe left|right");
			float from = direction == "left" ? 480 : 160, to = direction == "left" ? 160 : 480;
			for (int i = 0; i <= 4; i++)
			{
				var p = new Vector3(from + (to - from) * i / 4f, Screen.height / 2f, 0);
				Input.SetMouse(p, i == 0, i < 4, i == 4);
				Engine.Step();
			}
			Input.SetMouse(new Vector3(to, Screen.height / 2f, 0), false, false, false);
		}

		public void Quit()
		{
			Engine.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		/// <summary>The screen: the active hierarchy with the text of each Text and the sprite of each Image.</summary>
		public static string Show(string path)
		{
			var sb = new StringBuilder();
			var roots = path == null ? Engine.Roots().Where(g => g.activeInHierarchy) : new[] { Find(path) };
			foreach (var r in roots) Show(sb, r.transform, 0);
			return sb.ToString();
		}

		static void Show(StringBuilder sb, Transform t, int depth)
		{
			if (!t.gameObject.activeInHierarchy || !Worth(t)) return;
			sb.Append(' ', depth * 2).Append(t.gameObject.name);
			var text = t.GetComponent<Text>();
			if (text != null && text.enabled && text.text.Length > 0) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
			var image = t.GetComponent<Image>();
			if (image != null && image.enabled && image.sprite != null) sb.Append(" [").Append(image.sprite.name).Append(']');
			var renderer = t.GetComponent<Renderer>();
			if (renderer != null && renderer.material.mainTexture != null) sb.Append(" {").Append(renderer.material.mainTexture.name).Append('}');
			if (renderer != null) sb.AppendFormat(CultureInfo.InvariantCulture, " at ({0:0}, {1:0})", t.position.x, t.position.y);
			var button = t.GetComponent<Button>();
			if (button != null && !button.interactable) sb.Append(" (not interactable)");
			sb.AppendLine();
			foreach (Transform c in t) Show(sb, c, depth + 1);
		}

		/// <summary>Only what can be seen: objects with a Text, an Image, a renderer or a collider, and their parents.</summary>
		static bool Worth(Transform t)
		{
			if (t.GetComponent<Graphic>() != null || t.GetComponent<Renderer>() != null || t.GetComponent<Collider2D>() != null) return true;
			foreach (Transform c in t) if (c.gameObject.activeInHierarchy && Worth(c)) return true;
			return false;
		}

		// The game's static fields start over with each session, as in a new process.
		static void SaveStatics()
		{
			if (statics != null) return;
			statics = new Dictionary<FieldInfo, object>();
			foreach (var t in typeof(gameManager).Assembly.GetTypes())
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) statics[f] = Copy(f.GetValue(null));
		}

		static void RestoreStatics()
		{
			foreach (var kv in statics) kv.Key.SetValue(null, Copy(kv.Value));
		}

		static object Copy(object v) { return v is Array a ? a.Clone() : v; }
	}
}
