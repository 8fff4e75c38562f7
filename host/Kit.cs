using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>Small helpers that build scene objects, and the filler that gives every still-null art, sound and
	/// font field a blank asset; fields for scene objects and prefabs stay as the host set them (null if not).</summary>
	public static class Kit
	{
		public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static GameObject Ui(string name, Transform parent = null, float x = 0, float y = 0)
		{
			var go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

		/// <summary>A UI text, with setFont on it (the font from fontManager at Start; the colour left as it is).</summary>
		public static Text Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
		{
			var t = Ui(name, parent, x, y).Add<Text>();
			t.text = text;
			t.gameObject.Add<setFont>().color = fontManager.FONTCOLOR.NOCHANGE;
			return t;
		}

		public static Image Pic(string name, Transform parent, float x = 0, float y = 0, string sprite = null)
		{
			var i = Ui(name, parent, x, y).Add<Image>();
			i.sprite = Sprite(sprite ?? name);
			return i;
		}

		/// <summary>A UI button (Image + Button) with an optional script on it.</summary>
		public static GameObject Button(string name, Transform parent, float x = 0, float y = 0)
		{
			var go = Pic(name, parent, x, y).gameObject;
			go.Add<Button>();
			return go;
		}

		/// <summary>A blank collider box of the given size, for taps on world objects and bubbles.</summary>
		public static Collider2D Box(this GameObject go, float w, float h)
		{
			var c = go.Add<BoxCollider2D>();
			c.size = new Vector2(w, h);
			return c;
		}

		public static Texture2D Tex(string name) { return new Texture2D(128, 128) { name = name }; }
		public static Sprite Sprite(string name) { return UnityEngine.Sprite.Create(Tex(name), new Rect(0, 0, 128, 128), Vector2.zero); }
		public static Sprite[] Sprites(string name, int n) { return Enumerable.Range(0, n).Select(i => Sprite(name + i)).ToArray(); }

		/// <summary>A prefab: an object kept out of the scene, that the scripts instantiate.</summary>
		public static GameObject Prefab(string name, bool ui = true)
		{
			return Engine.Prefab(ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name));
		}

		// --- the filler ---
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>Gives every null art, sound and font field of the game's components on these objects a blank asset;
		/// arrays stay as they are, but for their [Serializable] class elements, which Unity's serializer makes.</summary>
		public static void Fill(IEnumerable<GameObject> objects)
		{
			foreach (var go in objects.ToList())
				foreach (var c in go.GetComponents<MonoBehaviour>())
					if (c.GetType().Assembly == typeof(gameManager).Assembly) FillObject(c, 0);
		}

		static void FillObject(object o, int depth)
		{
			for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
				{
					if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object v = f.GetValue(o);
					object filled = Blank(f.FieldType, v, f.Name, depth);
					if (filled != null && (f.FieldType.IsValueType || !ReferenceEquals(filled, v))) f.SetValue(o, filled);
				}
		}

		static object Blank(Type type, object v, string name, int depth)
		{
			if (type == typeof(string)) return v ?? "";
			if (typeof(Object).IsAssignableFrom(type))
				return (v as Object) != null ? v : BlankAsset(type, name);
			if (type.IsArray)
			{
				var a = v as Array ?? Array.CreateInstance(type.GetElementType(), 0);
				for (int i = 0; i < a.Length && !typeof(Object).IsAssignableFrom(type.GetElementType()); i++)
				{
					object e = Blank(type.GetElementType(), a.GetValue(i), name + i, depth + 1);
					if (e != null) a.SetValue(e, i);
				}
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return v ?? Activator.CreateInstance(type);
			if (type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && depth < 5 && type.GetConstructor(Type.EmptyTypes) != null)
			{
				v = v ?? Activator.CreateInstance(type);
				FillObject(v, depth + 1);
				return v;
			}
			if (type.IsValueType && type.IsSerializable && !type.IsPrimitive && !type.IsEnum && type.Namespace == null && depth < 5)
			{
				FillObject(v, depth + 1);
				return v;
			}
			return null;
		}

		static Object BlankAsset(Type type, string name)
		{
			if (type == typeof(Sprite)) return Sprite(name);
			if (type == typeof(Texture2D) || type == typeof(Texture)) return Tex(name);
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Font)) return new Font { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			return null;
		}
	}
}
