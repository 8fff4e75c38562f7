// The stand-in engine's core: the frame loop that the host steps (Start, Update, Invoke, coroutines,
// DOTween, deferred Destroy, scene loads), scenes, lookups, the lifecycle messages and SendMessage.
// It does for the game's scripts what the Unity player does; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public class SceneData
	{
		public string name;
		public bool loaded = true;
		public SceneData(string name) { this.name = name; }
	}

	public static class Engine
	{
		internal class Routine { public IEnumerator it; public float wait; public bool endOfFrame; }
		class InvokeEntry { public MonoBehaviour mb; public string name; public float at; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly List<SceneData> scenes = new List<SceneData>();
		internal static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
		static readonly SceneData keep = new SceneData("DontDestroyOnLoad");
		static readonly SceneData assets = new SceneData("assets");
		static GameObject assetHolder;
		static SceneData active;
		static int buildDepth;
		static readonly List<GameObject> builtObjects = new List<GameObject>();

		/// <summary>Seconds of game time per frame (30 frames a second).</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>Every log line goes here; the host prints it.</summary>
		public static Action<string> Log = s => Console.WriteLine(s);
		/// <summary>Set by Application.Quit; the host ends its run.</summary>
		public static bool QuitRequested;
		public static int FrameCount;

		/// <summary>Forget every object and scene (a fresh start, as a new process would have).</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); toDestroy.Clear(); invokes.Clear();
			sceneBuilders.Clear(); scenes.Clear(); pendingLoads.Clear(); builtObjects.Clear();
			assetHolder = null; active = null; buildDepth = 0; QuitRequested = false; FrameCount = 0;
			Time.Reset(); Input.Clear(); PlayerPrefs.Reload(); Resources.ClearCache(); DG.Tweening.DOTween.KillAll();
			StaticReset?.Invoke();
			StoreButton.answersPaid = false;
		}
		/// <summary>Called by Reset so that the host can clear the game's static state between runs.</summary>
		public static Action StaticReset;

		public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }

		/// <summary>Loads a scene at once: Single unloads every scene but DontDestroyOnLoad.</summary>
		public static void LoadScene(string name, bool additive)
		{
			if (!sceneBuilders.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			if (!additive)
				foreach (var s in scenes.ToList()) UnloadScene(s);
			var scene = new SceneData(name);
			scenes.Add(scene);
			var prevActive = active;
			active = scene;
			BuildScene(sceneBuilders[name]);
			if (additive && prevActive != null && prevActive.loaded) active = prevActive;
		}

		/// <summary>Runs a scene builder with the lifecycle held back, then wakes what it built, as a scene load does.</summary>
		public static void BuildScene(Action build)
		{
			buildDepth++;
			try { build(); }
			finally { buildDepth--; }
			if (buildDepth > 0) return;
			var built = builtObjects.ToList();
			builtObjects.Clear();
			foreach (var go in built)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
						if (!mb.awoken && !mb.destroyed) Lifecycle.Wake(mb);
		}
		internal static bool Building { get { return buildDepth > 0; } }

		internal static void UnloadScene(SceneData s)
		{
			foreach (var go in objects.Where(o => o.scene == s && o.transform.parent == null && !o.destroyed).ToList())
				DestroyNow(go);
			s.loaded = false;
			scenes.Remove(s);
			if (active == s) active = scenes.LastOrDefault();
		}
		internal static SceneData FindScene(string name) { return scenes.FirstOrDefault(s => s.name == name); }

		/// <summary>Makes an object a prefab: kept under an inactive holder, so it gets no lifecycle and Find does not see it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			if (assetHolder == null)
			{
				var prev = active;
				active = assets;
				assetHolder = new GameObject("assets");
				assetHolder.SetActive(false);
				active = prev;
			}
			go.transform.SetParent(assetHolder.transform, false);
			return go;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			go.scene = active ?? keep;
			if (Building) builtObjects.Add(go);
		}
		internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
		internal static void MoveToActiveScene(GameObject go) { if (go.scene != keep) go.scene = active ?? keep; }
		internal static void KeepOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			foreach (var t in Lifecycle.Tree(go)) t.scene = keep;
		}

		public static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }
		/// <summary>The root objects of the loaded scenes (DontDestroyOnLoad first), in the order they were made.</summary>
		public static IEnumerable<GameObject> Roots() { return objects.Where(o => !o.destroyed && o.transform.parent == null && o.scene != assets).OrderBy(o => o.scene == keep ? 0 : 1).ToList(); }

		/// <summary>GameObject.Find; with includeInactive, inactive scene objects too (never prefabs).</summary>
		public static GameObject Find(string name, bool includeInactive = false)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (var go in objects)
			{
				if (go.destroyed || go.name != parts[parts.Length - 1] || (includeInactive ? go.scene == assets : !go.activeInHierarchy)) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.gameObject.name == parts[i];
				}
				if (ok && (!rooted || t.parent == null)) return go;
			}
			return null;
		}

		// --- Destroy ---
		internal static void DestroyLater(Object obj)
		{
			if ((object)obj == null || obj.destroyed || toDestroy.Contains(obj)) return;
			toDestroy.Add(obj);
		}
		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				var tree = Lifecycle.Tree(go);
				if (go.activeInHierarchy) Lifecycle.Deactivate(go);
				foreach (var g in tree)
					foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
						if (mb.awoken) Messages.Call(mb, "OnDestroy");
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (var g in tree)
				{
					g.destroyed = true;
					foreach (var c in g.components) c.destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnDisable");
					Messages.Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// --- Invoke and coroutines ---
		internal static void AddInvoke(MonoBehaviour mb, string name, float t) { invokes.Add(new InvokeEntry { mb = mb, name = name, at = Time.time + t }); }
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator it)
		{
			var r = new Routine { it = it };
			mb.routines.Add(r);
			Advance(mb, r);
			return new Coroutine();
		}
		static void Advance(MonoBehaviour mb, Routine r)
		{
			bool more;
			try { more = r.it.MoveNext(); }
			catch (Exception e) { mb.routines.Remove(r); Debug.LogException(e); return; }
			if (!more) { mb.routines.Remove(r); return; }
			object y = r.it.Current;
			r.wait = 0; r.endOfFrame = false;
			if (y is WaitForSeconds w) r.wait = Time.time + w.seconds;
			else if (y is WaitForEndOfFrame) r.endOfFrame = true;
			else if (y is AsyncOperation op) r.wait = -1;
		}

		// --- The frame ---
		/// <summary>Runs one frame: mouse messages, Start, Update, Invoke, coroutines, tweens, end of frame, destroys, scene loads.</summary>
		public static void Step()
		{
			FrameCount++;
			// What was destroyed between frames (a host command) goes before this frame starts, as it would
			// have gone at the end of the frame that handled the input.
			FlushDestroys();
			Time.Advance(FrameStep);
			if (Input.GetMouseButtonDown(0)) Physics2D.SendMouseDown(Input.mousePosition);
			var snapshot = behaviours.ToList();
			foreach (var mb in snapshot)
				if (Runnable(mb) && !mb.started) { mb.started = true; Guard(mb, "Start"); }
			foreach (var mb in snapshot)
				if (Runnable(mb) && mb.started) Guard(mb, "Update");
			foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(inv);
				if (inv.mb && inv.mb.gameObject.activeInHierarchy) Guard(inv.mb, inv.name);
			}
			RunRoutines(false);
			DG.Tweening.DOTween.Advance(Time.deltaTime);
			RunRoutines(true);
			FlushDestroys();
			while (pendingLoads.Count > 0 && pendingLoads[0].allowSceneActivation)
			{
				var op = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadScene(op.sceneName, op.additive);
				op.isDone = true;
			}
			PlayerPrefs.FlushIfDirty();
		}
		static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				var list = toDestroy.ToList();
				toDestroy.Clear();
				foreach (var o in list) DestroyNow(o);
			}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (var mb in behaviours.Where(b => b.routines.Count > 0).ToList())
			{
				if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				foreach (var r in mb.routines.ToList())
				{
					if (r.endOfFrame != endOfFrame || r.wait < 0 || r.wait > Time.time) continue;
					Advance(mb, r);
				}
			}
		}
		static bool Runnable(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }
		static void Guard(MonoBehaviour mb, string method)
		{
			try { Messages.Call(mb, method); }
			catch (Exception e) { Debug.LogException(e); }
		}

		/// <summary>Sends a Unity message (OnApplicationPause, OnApplicationQuit ...) to every live component.</summary>
		public static void Broadcast(string method, params object[] args)
		{
			foreach (var mb in behaviours.ToList())
				if (!mb.destroyed && mb.awoken)
					try { Messages.Call(mb, method, args); } catch (Exception e) { Debug.LogException(e); }
		}
	}

	/// <summary>Awake, OnEnable and OnDisable as Unity runs them when objects are added, activated or deactivated.</summary>
	static class Lifecycle
	{
		internal static List<GameObject> Tree(GameObject go)
		{
			var list = new List<GameObject> { go };
			for (int i = 0; i < list.Count; i++)
				foreach (var c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}
		internal static void Wake(MonoBehaviour mb)
		{
			if (Engine.Building) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Safe(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Safe(mb, "OnEnable");
		}
		internal static void Activate(GameObject go)
		{
			if (Engine.Building) return;
			foreach (var g in Tree(go))
			{
				if (!g.activeInHierarchy) continue;
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
					if (!mb.destroyed && g.activeInHierarchy) Wake(mb);
			}
		}
		internal static void Deactivate(GameObject go)
		{
			foreach (var g in Tree(go))
			{
				if (!g.activeInHierarchy) continue;
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && mb.enabled && !mb.destroyed) Safe(mb, "OnDisable");
			}
		}
		static void Safe(MonoBehaviour mb, string name)
		{
			try { Messages.Call(mb, name); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	/// <summary>Finds message methods by name on a component's class chain, of any visibility, most derived first.</summary>
	public static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static MethodInfo[] Methods(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			var seen = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var m in t.GetMethods(Flags))
					if (m.Name == name)
					{
						string sig = string.Join(",", m.GetParameters().Select(p => p.ParameterType.FullName));
						if (seen.Add(sig)) list.Add(m);
					}
			return cache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls a Unity message; true when the component has it.</summary>
		public static bool Call(MonoBehaviour mb, string name, params object[] args)
		{
			var m = Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == args.Length)
				?? (args.Length > 0 ? Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0) : null);
			if (m == null) return false;
			Invoke(mb, m, m.GetParameters().Length == 0 ? new object[0] : args);
			return true;
		}

		static void Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator it && target is MonoBehaviour mb) mb.StartCoroutine(it);
			}
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>SendMessage: every component with a method of that name gets it, with the overload that fits the argument.</summary>
		internal static void Send(GameObject go, string name, object value, bool hasValue, bool require = true)
		{
			bool any = false;
			foreach (var c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				var methods = Methods(c.GetType(), name);
				if (methods.Length == 0) continue;
				MethodInfo m = null;
				if (hasValue)
					m = methods.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
				m = m ?? methods.FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m == null)
				{
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name);
					any = true;
					continue;
				}
				any = true;
				try { Invoke(c, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value }); }
				catch (Exception e) { Debug.LogException(e); }
			}
			if (!any && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
