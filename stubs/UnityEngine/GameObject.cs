// Stand-in for Unity's GameObject (components, activation, SendMessage, Find), written for this project.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		// A blank stand-in for missing scene or prefab content: missing children and components are made on demand.
		internal bool placeholder;
		// A loaded prefab: not in the scene, never active there.
		internal bool asset;
		Transform tf;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			tf = (Transform)AddComponentRaw(typeof(Transform));
			if (!asset) Frame.scene.Add(this);
		}

		public Transform transform { get { return tf; } set { } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy { get { return !asset && activeSelfField && (tf.parentField == null || tf.parentField.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if (value == activeSelfField) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (activeInHierarchy != was) {
				if (value) Frame.Activate(tf);
				else Frame.Deactivate(tf);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			if (placeholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract) return (T)(object)AddComponent(typeof(T));
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}

		public Component GetComponent(string type)
		{
			Type t = Frame.FindType(type);
			return t == null ? null : GetComponent(t);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			if (all.Length > 0) return all[0];
			return placeholder ? GetComponent<T>() : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(tf, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy && !t.gameObject.asset) return;
			foreach (Component c in t.gameObject.components) if (c is T x && !c.destroyed) list.Add(x);
			foreach (Transform child in t.children) Collect(child, includeInactive, list);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type t = Frame.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no type named " + className); return null; }
			return AddComponent(t);
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentRaw(type);
			if (activeInHierarchy) Frame.Wake(c);
			return c;
		}

		internal Component AddComponentRaw(Type type)
		{
			Component.pendingOwner = this;
			try {
				Component c = (Component)Activator.CreateInstance(type, true);
				components.Add(c);
				return c;
			} finally { Component.pendingOwner = null; }
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }

		void SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour mb && !c.destroyed && Frame.Call(mb, methodName, value, hasValue)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			GameObject root = null;
			foreach (GameObject go in Frame.scene) {
				if (go.destroyed || go.name != parts[0]) continue;
				if (parts.Length > 1 ? go.tf.parentField == null : go.activeInHierarchy) { root = go; break; }
			}
			if (parts.Length == 1) return root;
			if (root == null) {
				root = new GameObject(parts[0]);
				root.placeholder = true;
			}
			Transform t = root.tf.Find(string.Join("/", parts, 1, parts.Length - 1), true);
			return t == null ? null : t.gameObject;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Frame.scene) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (activeInHierarchy) Frame.Deactivate(tf);
			foreach (Transform child in tf.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) if (!(c is Transform)) c.DestroyNow();
			if (tf.parentField != null) tf.parentField.children.Remove(tf);
			tf.parentField = null;
			destroyed = true;
			tf.destroyed = true;
			Frame.scene.Remove(this);
		}
	}
}
