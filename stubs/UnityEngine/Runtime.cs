// Stand-in for UnityEngine's runtime services: Debug, Time, Input, Application, Screen, PlayerPrefs (a
// file in persistentDataPath), Resources (JSON data assets, text assets, blank placeholder textures),
// coroutine yield types and the attributes the scripts use. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using StandIn;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Always false in this stub, while Unity reports true in the Editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
		public static void LogException(Exception e) { Engine.Log("Exception: " + e); }
		/// <summary>
		/// These only log here, while Unity's Debug.Break pauses the Editor.
		/// </summary>
		public static void Break() { Engine.Log("Debug.Break"); }
		public static void DebugBreak() { Engine.Log("Debug.DebugBreak"); }
	}

	public static class Time
	{
		static float scale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
		internal static void Advance(float step)
		{
			deltaTime = step * scale;
			time += deltaTime;
		}
		internal static void Reset() { scale = 1; deltaTime = 0; time = 0; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static bool down, held, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub, while Unity reports each mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>The host sets the pointer and keys for the next frame.</summary>
		public static void SetMouse(Vector3 position, bool isDown, bool isHeld, bool isUp)
		{
			mousePosition = position; down = isDown; held = isHeld; up = isUp;
		}
		public static void SetKey(KeyCode key, bool isDown, bool isUp)
		{
			if (isDown) keysDown.Add(key); else keysDown.Remove(key);
			if (isUp) keysUp.Add(key); else keysUp.Remove(key);
		}
		public static void Clear() { down = held = up = false; keysDown.Clear(); keysUp.Clear(); }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Application
	{
		static string dataPath = Path.Combine(AppContext.BaseDirectory, "save");
		/// <summary>The host sets the save folder.</summary>
		public static string persistentDataPath { get { return dataPath; } set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Reload(); } }
		/// <summary>
		/// Platform, product name and reachability are fixed in this stub whatever the host runs
		/// on, while Unity reports the real platform and network state.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string productName { get { return "restaurant"; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; }
		/// <summary>
		/// Only logs the address here, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[Application.OpenURL] " + url); }
		public static void Quit() { Debug.Log("[Application.Quit]"); Engine.QuitRequested = true; }
		public static void CaptureScreenshot(string filename)
		{
			// The PNG comes from a new Texture2D of the fixed screen size rather than from the
			// rendered frame, as Unity would capture.
			var tex = new Texture2D(Screen.width, Screen.height);
			File.WriteAllBytes(Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename), tex.EncodeToPNG());
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 1136 in this stub, while Unity gives the current screen or window size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Handheld
	{
		/// <summary>
		/// These only log here, while on a device Unity shows or hides the system activity
		/// indicator.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Debug.Log("[Handheld] SetActivityIndicatorStyle " + style); }
		public static void StartActivityIndicator() { Debug.Log("[Handheld] StartActivityIndicator"); }
		public static void StopActivityIndicator() { Debug.Log("[Handheld] StopActivityIndicator"); }
	}

	/// <summary>Typed keys kept in a file in persistentDataPath; reading a key as another type gives the default, as in Unity.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, (char type, string value)> data;
		static bool dirty;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Dictionary<string, (char type, string value)> Data
		{
			get
			{
				if (data == null)
				{
					data = new Dictionary<string, (char type, string value)>();
					if (File.Exists(FilePath))
						foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
							data[kv.Key] = (kv.Value[0], kv.Value.Substring(1));
				}
				return data;
			}
		}
		internal static void Reload() { data = null; dirty = false; }
		static void Set(string key, char type, string value) { Data[key] = (type, value); dirty = true; }
		static string Get(string key, char type) { return Data.TryGetValue(key, out var v) && v.type == type ? v.value : null; }

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { var s = Get(key, 'i'); return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { var s = Get(key, 'f'); return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) dirty = true; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data.ToDictionary(kv => kv.Key, kv => kv.Value.type + kv.Value.value)));
			dirty = false;
		}
		internal static void FlushIfDirty() { if (dirty) Save(); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Resources.Load from the Resources folder beside the program: <path>.json is the data asset of the
	/// class it names ("class"), <path>.txt/.csv a TextAsset, anything else a blank placeholder texture.</summary>
	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		internal static void ClearCache() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.Name;
			if (cache.TryGetValue(key, out var o)) return o;
			// A path with no file still gives a new 128 by 128 Texture2D when the asked type
			// accepts one, so Load(path) with type Object never gives null for a missing asset,
			// unlike Unity, which returns null.
			string file = Path.Combine(Root, path);
			if (File.Exists(file + ".json") && !typeof(TextAsset).IsAssignableFrom(type))
				o = LoadAsset(File.ReadAllText(file + ".json"));
			else if (File.Exists(file + ".txt")) o = new TextAsset { text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".csv")) o = new TextAsset { text = File.ReadAllText(file + ".csv") };
			else if (type.IsAssignableFrom(typeof(Texture2D))) o = new Texture2D(128, 128);
			else if (type.IsAssignableFrom(typeof(Sprite))) o = Sprite.Create(new Texture2D(128, 128), new Rect(0, 0, 128, 128), Vector2.zero);
			if (o != null) o.name = Path.GetFileName(path);
			return cache[key] = o;
		}

		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		static Object LoadAsset(string json)
		{
			string cls = JsonNode.Parse(json)["class"].GetValue<string>();
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(cls)).FirstOrDefault(x => x != null);
			if (t == null) throw new InvalidOperationException("no class " + cls);
			return (Object)JsonSerializer.Deserialize(json, t, options);
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal bool additive;
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	public class PropertyAttribute : Attribute { }
	public sealed class MultilineAttribute : PropertyAttribute { }
	public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int minLines, int maxLines) { } }
	public sealed class ExecuteInEditMode : Attribute { }
}
