// Stand-in for Unity's Object (name, Instantiate, Destroy, null when destroyed), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Clone.Deep(go);
			if (original is Component c) {
				GameObject copy = Clone.Deep(c.gameObject, c);
				return Clone.Last;
			}
			// Other objects get a shallow member copy, so reference fields such as a TextAsset's
			// byte array are shared with the original, unlike Unity's serialized copy.
			Object o = (Object)original.MemberwiseClone();
			o.destroyed = false;
			o.name = original.name + "(Clone)";
			return o;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			Frame.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			obj.DestroyNow();
		}

		/// <summary>
		/// Does nothing here; Unity keeps the object across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		internal virtual void DestroyNow() { destroyed = true; }
	}

	// Deep copy of a GameObject hierarchy, as Instantiate does: components copied field by field, references inside the copied tree pointed at the copies.
	static class Clone
	{
		internal static Component Last;

		internal static GameObject Deep(GameObject original, Component wanted = null)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component src && !(src is Transform)) CopyFields(src, (Component)kv.Value, map);
			Last = wanted != null ? (Component)map[wanted] : null;
			Frame.Activate(copy.transform);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.placeholder = src.placeholder;
			go.activeSelfField = src.activeSelfField;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			Transform t = go.transform, st = src.transform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (parent != null) t.SetParentRaw(parent);
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				map[c] = go.AddComponentRaw(c.GetType());
			}
			foreach (Transform child in st.children) CopyTree(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).enabledField = b.enabledField;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(src);
					// Fields of other reference types, such as a plain serializable class, keep
					// the new component's own initial value here, while Unity copies serializable
					// class fields.
					if (ft.IsValueType || ft == typeof(string)) f.SetValue(dst, v);
					else if (v is Object o) f.SetValue(dst, map.TryGetValue(o, out Object m) ? m : o);
					else if (v is Array a) {
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
						f.SetValue(dst, na);
					}
					else if (v is IList l && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) {
						IList nl = (IList)Activator.CreateInstance(ft);
						foreach (object e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
						f.SetValue(dst, nl);
					}
				}
			}
		}
	}
}
