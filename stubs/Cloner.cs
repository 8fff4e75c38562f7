// Instantiate as Unity does it: the whole object tree is cloned, each component is a new instance (its
// field initialisers run), then only serialised fields are copied (public and [SerializeField] ones;
// arrays, lists and [Serializable] classes by value); references into the cloned tree point at the clones.
// Part of the stand-in engine, not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static T Clone<T>(T original, Transform parent, Vector3? position, bool worldStays, Quaternion? rotation = null) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// In this stub, an object that is neither a GameObject nor a Component, such as a
			// ScriptableObject, is returned itself, unlike Unity, which returns a new copy.
			if (src == null) return original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map, 0);
			copy.name = src.name + "(Clone)";
			Transform t = copy.transform;
			bool act = copy.activeSelfFlag;
			copy.activeSelfFlag = false;
			if (parent != null) t.SetParent(parent, worldStays);
			else { Engine.MoveToActiveScene(copy); t.position = src.transform.position; }
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			copy.activeSelfFlag = act;
			if (copy.activeInHierarchy) Lifecycle.Activate(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag };
			go.activeSelfFlag = src.activeSelf;
			map[src] = go;
			Transform st = src.transform;
			if (st is RectTransform srt) { go.AddComponent<RectTransform>(); ((RectTransform)go.transform).sizeDelta = srt.sizeDelta; }
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			map[st] = go.transform;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(nc);
				map[c] = nc;
			}
			foreach (var child in st.children.ToList())
			{
				if (child.gameObject.destroyed) continue;
				var cc = CopyTree(child.gameObject, map);
				cc.transform.parentTr = go.transform;
				go.transform.children.Add(cc.transform);
				cc.scene = go.scene;
			}
			return go;
		}

		static bool IsStub(Type t) { return t.Assembly == typeof(Cloner).Assembly; }

		/// <summary>The fields Unity serialises: public or [SerializeField], not static, const or [NonSerialized];
		/// for the stand-in's own components, every field below MonoBehaviour.</summary>
		internal static FieldInfo[] Serialized(Type type)
		{
			if (fieldCache.TryGetValue(type, out var f)) return f;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour) || t == typeof(Component) || t == typeof(Object)) continue;
				foreach (var fi in t.GetFields(Flags))
				{
					if (fi.IsStatic || fi.IsLiteral || fi.IsInitOnly || fi.IsNotSerialized) continue;
					bool ser = fi.IsPublic || fi.GetCustomAttribute<SerializeField>() != null || (IsStub(t) && !fi.Name.Contains("k__"));
					if (ser && Serializable(fi.FieldType)) list.Add(fi);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsSerializable || IsStub(t);
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (var fi in Serialized(from.GetType()))
				fi.SetValue(to, CopyValue(fi.GetValue(from), fi.FieldType, map, depth));
		}

		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				var o = v as Object;
				if ((object)o == null) return null;
				return map.TryGetValue(o, out var m) ? m : o;
			}
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				var a = v as Array;
				var na = Array.CreateInstance(et, a == null ? 0 : a.Length);
				for (int i = 0; a != null && i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1), i);
				return na;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = type.GetGenericArguments()[0];
				var nl = (IList)Activator.CreateInstance(type);
				if (v is IList l) foreach (var e in l) nl.Add(CopyValue(e, et, map, depth + 1));
				return nl;
			}
			if (type.IsValueType || type == typeof(string)) return v;
			if (depth > 7) return v;
			if (v == null && type.GetConstructor(Type.EmptyTypes) == null) return null;
			object n = v == null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
			if (v != null) CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
