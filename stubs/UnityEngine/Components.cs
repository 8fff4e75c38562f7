// Stand-in for Unity's built-in components and assets: Camera (1:1 screen to world around the camera),
// Collider2D/Physics2D (boxes), Renderer, Material, textures, sprites, fonts, audio (logs what it plays),
// Animator and ParticleSystem (finish after about a second), and the Android Java bridge (logs each call).
// Not Unity.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// One screen pixel is one world unit here, centred on the camera, unlike Unity, which
			// maps the point through the camera's projection.
			return new Vector3(p.x - Screen.width / 2f + c.x, p.y - Screen.height / 2f + c.y, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - c.x + Screen.width / 2f, p.y - c.y + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		internal bool Sees(Vector3 p, float margin)
		{
			Vector3 s = WorldToScreenPoint(p);
			return s.x >= -margin && s.x <= Screen.width + margin && s.y >= -margin && s.y <= Screen.height + margin;
		}
		public void Render() { }
	}

	/// <summary>A box of <c>size</c> (scaled by the object's scale) around the object's position.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		/// <summary>
		/// Rotation is ignored here, so a turned box tests as unturned, unlike Unity, whose
		/// colliders turn with their transform.
		/// </summary>
		public bool OverlapPoint(Vector2 p)
		{
			Vector3 s = transform.lossyScale, c = transform.position;
			float w = Math.Abs(size.x * s.x) / 2, h = Math.Abs(size.y * s.y) / 2;
			float cx = c.x + offset.x * s.x, cy = c.y + offset.y * s.y;
			return p.x >= cx - w && p.x <= cx + w && p.y >= cy - h && p.y <= cy + h;
		}
	}
	public class BoxCollider2D : Collider2D { }

	public static class Physics2D
	{
		/// <summary>The active collider under the point nearest the camera (lowest z, then the newest).</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D best = null;
			foreach (var g in Engine.Live())
			{
				if (!g.activeInHierarchy) continue;
				foreach (var c in g.GetComponents<Collider2D>())
					if (c.enabled && c.OverlapPoint(point) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
			}
			return best;
		}
		/// <summary>What Unity does on a mouse-down frame: OnMouseDown to the object whose collider is under the pointer.</summary>
		internal static void SendMouseDown(Vector3 screen)
		{
			var cam = Camera.main;
			if (cam == null) return;
			var hit = OverlapPoint(cam.ScreenToWorldPoint(screen));
			if (hit != null) hit.gameObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material m_Material = new Material();
		[NonSerialized] Material own;
		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; own = null; } }
		public Material material
		{
			get { if (own == null) own = new Material(m_Material); return own; }
			set { own = value; }
		}
		public bool isVisible { get { var cam = Camera.main; return enabled && cam != null && cam.Sees(transform.position, Math.Abs(transform.lossyScale.x) / 2); } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { if ((object)source != null) mainTexture = source.mainTexture; }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
		/// <summary>
		/// ReadPixels only logs in this stub, unlike Unity, which copies the screen's pixels into
		/// the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { Debug.Log("[Texture2D.ReadPixels] " + source.width + "x" + source.height); }
		public void Apply() { }
		/// <summary>A valid PNG of a blank (black) image of the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			Big(ihdr, 0, width); Big(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 2;
			Chunk(ms, "IHDR", ihdr);
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}
		static void Big(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Big(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xffffffff;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			crc ^= 0xffffffff;
			var c = new byte[4];
			Big(c, 0, (int)crc);
			s.Write(c, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// Pivot and pixelsPerUnit are ignored in this stub, unlike Unity, which keeps them on
			// the sprite.
			return new Sprite { texture = texture, rect = rect, name = (object)texture == null ? "sprite" : texture.name };
		}
	}

	public class Font : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		static string Name(AudioClip c) { return (object)c == null ? "(none)" : c.name; }
		/// <summary>
		/// Nothing is heard, and isPlaying stays true until Stop, unlike Unity, where it turns
		/// false when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("[Sound] play " + Name(clip) + (loop ? " (loop)" : "")); }
		public void PlayOneShot(AudioClip c) { Debug.Log("[Sound] one shot " + Name(c)); }
		public void Stop() { if (isPlaying) Debug.Log("[Sound] stop " + Name(clip)); isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return state == name || state == "Base Layer." + name || "Base Layer." + state == name; }
	}

	/// <summary>Plays its state for about a second.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] float startTime = Time.time;
		[NonSerialized] string state = "";
		public void Play(string stateName) { state = stateName; startTime = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// normalizedTime here is seconds since Play, unlike Unity, where it is a fraction of
			// the state's length.
			return new AnimatorStateInfo { state = state, normalizedTime = Time.time - startTime };
		}
	}

	/// <summary>Alive for about a second after it is made.</summary>
	public class ParticleSystem : Component
	{
		[NonSerialized] float startTime = Time.time;
		public bool IsAlive() { return Time.time - startTime < 1f; }
	}

	/// <summary>The Android Java bridge: logs every call; permission checks answer granted (0).</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("[Android] new " + className + "(" + string.Join(", ", args) + ")");
		}
		protected AndroidJavaObject(string className, bool quiet) { this.className = className; }
		public void Call(string methodName, params object[] args) { Debug.Log("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		/// <summary>
		/// Gives the type's default (0 for int, null for objects) in this stub, unlike Unity, which
		/// returns the Java method's result.
		/// </summary>
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { Call(methodName, args); return default(ReturnType); }
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName, true);
			return default(FieldType);
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
