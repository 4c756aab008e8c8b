// Stand-in for Unity's Transform (hierarchy, Find with '/' paths, local and world placement), written for this project.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps a parent link and child list for each transform, and derives world rotation, scale and
	/// position from the parent chain; Find can add placeholder children, which Unity's Find never
	/// does.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentField; }
			set {
				if (ReferenceEquals(value, parentField)) return;
				bool was = gameObject.activeInHierarchy;
				// This keeps the local values, so world placement may move, unlike Unity's parent
				// setter, which keeps the world position.
				SetParentRaw(value);
				bool now = gameObject.activeInHierarchy;
				if (now && !was) Frame.Activate(this);
				else if (was && !now) Frame.Deactivate(this);
			}
		}

		internal void SetParentRaw(Transform p)
		{
			if (parentField != null) parentField.children.Remove(this);
			parentField = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform Find(string name) { return Find(name, gameObject.placeholder); }

		public Transform FindChild(string name) { return Find(name, gameObject.placeholder); }

		// Looks a '/' path up below this transform; where makeMissing is set, missing parts under a placeholder are made as blank
		// placeholders (but not a "(Clone)": only Instantiate makes those).
		internal Transform Find(string path, bool makeMissing)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
				if (next == null) {
					if (!makeMissing || !t.gameObject.placeholder || part.EndsWith("(Clone)")) return null;
					GameObject go = new GameObject(part, t.gameObject.asset);
					go.placeholder = true;
					go.transform.SetParentRaw(t);
					next = go.transform;
				}
				t = next;
			}
			return t;
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Quaternion rotation
		{
			get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		Vector3 lossyScale { get { Vector3 s = parentField == null ? Vector3.one : parentField.lossyScale; return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z); } }

		public Vector3 position
		{
			get {
				if (parentField == null) return localPosition;
				Vector3 s = parentField.lossyScale;
				return parentField.position + parentField.rotation * new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
			}
			set {
				if (parentField == null) { localPosition = value; return; }
				Vector3 s = parentField.lossyScale;
				Vector3 v = Quaternion.Inverse(parentField.rotation) * (value - parentField.position);
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}
