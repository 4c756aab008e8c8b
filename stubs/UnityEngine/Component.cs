// Stand-in for Unity's Component, Behaviour and MonoBehaviour (messages, Invoke, coroutines), written for this project.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[ThreadStatic] internal static GameObject pendingOwner;
		readonly GameObject owner;
		internal bool awoken, started;

		public Component() { owner = pendingOwner; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool active { get { return owner.activeInHierarchy; } set { owner.SetActive(value); } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// A Transform destroys its whole GameObject in this stub, unlike Unity, which refuses
			// to destroy a Transform component and logs an error.
			if (this is Transform) { owner.DestroyNow(); return; }
			if (this is MonoBehaviour mb) {
				if (awoken && mb.enabledField && owner.activeInHierarchy) Frame.Call(mb, "OnDisable", null, false);
				if (awoken) Frame.Call(mb, "OnDestroy", null, false);
				Frame.Forget(mb);
			}
			owner.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set {
				if (value == enabledField) return;
				enabledField = value;
				if (this is MonoBehaviour mb && awoken && gameObject.activeInHierarchy) Frame.Call(mb, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public MonoBehaviour() { }

		public void Invoke(string methodName, float time) { Frame.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Frame.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Frame.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { Frame.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public bool IsInvoking() { return Frame.invokes.Exists(i => i.target == this); }
		public bool IsInvoking(string methodName) { return Frame.invokes.Exists(i => i.target == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Frame.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Frame.FindMethod(GetType(), methodName, value != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }));
		}

		public void StopCoroutine(Coroutine routine) { Frame.coroutines.RemoveAll(c => c.handle == routine); }

		public void StopAllCoroutines() { Frame.coroutines.RemoveAll(c => c.owner == this); }
	}
}
