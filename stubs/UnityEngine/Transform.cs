// Stand-in for UnityEngine.Transform and RectTransform: a parent/child tree where the world position is
// the parent's world position plus the local position (1 unit = 1 UI pixel). Not Unity.
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t)
		{
			go = t.go; parentTr = t.parentTr; localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
			children.AddRange(t.children);
			foreach (var c in children) c.parentTr = this;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(t)] = this;
		}

		/// <summary>
		/// Parent rotation and scale are not applied to the local offset here, unlike Unity's
		/// Transform, which runs it through the parent's full matrix.
		/// </summary>
		public Vector3 position
		{
			get { return parentTr == null ? localPosition : parentTr.position + localPosition; }
			set { localPosition = parentTr == null ? value : value - parentTr.position; }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (var p = parentTr; p != null; p = p.parentTr) s = Vector3.Scale(s, p.localScale);
				return s;
			}
		}
		public Transform parent { get { return parentTr; } set { SetParent(value, true); } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			Vector3 world = position;
			Quaternion worldRot = rotation;
			bool wasActive = go.activeInHierarchy;
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) { p.children.Add(this); go.scene = p.go.scene; }
			else Engine.MoveToActiveScene(go);
			if (worldPositionStays) { position = world; rotation = worldRot; }
			bool nowActive = go.activeInHierarchy;
			if (wasActive && !nowActive) { parentTr = null; Lifecycle.Deactivate(go); parentTr = p; }
			else if (!wasActive && nowActive) Lifecycle.Activate(go);
		}
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string n)
		{
			string[] parts = n.Split('/');
			Transform t = this;
			foreach (string part in parts)
			{
				Transform next = null;
				foreach (var c in t.children) if (!c.go.destroyed && c.go.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		public void SetAsFirstSibling() { if (parentTr != null) { parentTr.children.Remove(this); parentTr.children.Insert(0, this); } }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}
}
