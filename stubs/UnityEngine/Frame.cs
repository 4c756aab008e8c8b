// Stand-in for Unity's player loop, written for this project: the host runs frames (Start, Update, Invoke, coroutines, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The host's entry to the engine: Frame.Run() runs one frame of Frame.Step seconds; Frame.Reset() empties the scene.
	public static class Frame
	{
		internal sealed class Invocation { internal MonoBehaviour target; internal string method; internal double due; internal float repeat; }
		internal sealed class Routine { internal MonoBehaviour owner; internal Stack<IEnumerator> stack = new Stack<IEnumerator>(); internal object wait; internal double until; internal int frame; internal Coroutine handle; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static double now;

		// Seconds of game time per frame (Time.deltaTime).
		public static float Step = 1f / 30f;
		public static int Count { get; private set; }

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Run(); }

		// Runs frames until the given seconds of frame time have passed.
		public static void RunFor(float seconds) { double end = now + seconds - Step / 2; while (now < end) Run(); }

		public static void Run()
		{
			// what was destroyed between frames (a test's click) is gone before the frame, as at the end of the frame of a real click
			DestroyDue();
			Count++;
			now += Step;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && mb.enabledField && !mb.destroyed) live.Add(mb);
			foreach (MonoBehaviour mb in live)
				if (!mb.started && !mb.destroyed) { mb.started = true; Call(mb, "Start", null, false); }
			// This loop sends only Start and Update, with no LateUpdate or FixedUpdate as Unity
			// has.
			foreach (MonoBehaviour mb in live)
				if (!mb.destroyed && mb.enabledField && mb.gameObject.activeInHierarchy) Call(mb, "Update", null, false);
			foreach (Invocation i in invokes.ToArray()) {
				if (i.due > now + 1e-6 || !invokes.Contains(i)) continue;
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat >= 0) i.due += Math.Max(i.repeat, 1e-4); else invokes.Remove(i);
				Call(i.target, i.method, null, false);
			}
			foreach (Routine r in coroutines.ToArray()) {
				if (!coroutines.Contains(r) || r.frame >= Count) continue;
				if (r.owner.destroyed) { coroutines.Remove(r); continue; }
				if (r.wait is WaitForSeconds && r.until > now + 1e-6) continue;
				if (r.wait is WWW w && !w.isDone) continue;
				if (r.wait is Coroutine co && !co.done) continue;
				Resume(r);
			}
			DestroyDue();
		}

		static void DestroyDue()
		{
			for (int i = 0; i < destroyQueue.Count; i++) {
				if (destroyQueue[i].Value > now + 1e-6) continue;
				Object o = destroyQueue[i].Key;
				destroyQueue.RemoveAt(i--);
				o.DestroyNow();
			}
		}

		// Destroys every object and forgets all timers, coroutines and loaded prefabs; the clock starts again at 0.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) { go.destroyed = true; go.transform.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			scene.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Resources.loaded.Clear();
			Application.QuitRequested = false;
			now = 0;
			Count = 0;
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = mb, method = method, due = now + time, repeat = repeat });
		}

		internal static void Forget(MonoBehaviour mb)
		{
			invokes.RemoveAll(i => i.target == mb);
			coroutines.RemoveAll(r => r.owner == mb);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
		{
			Routine r = new Routine { owner = mb, handle = new Coroutine() };
			r.stack.Push(e);
			coroutines.Add(r);
			Resume(r);
			return r.handle;
		}

		static void Resume(Routine r)
		{
			r.wait = null;
			while (r.stack.Count > 0) {
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
				r.wait = y;
				r.frame = Count;
				if (y is WaitForSeconds ws) r.until = now + ws.seconds;
				return;
			}
			coroutines.Remove(r);
			r.handle.done = true;
		}

		// Brings a subtree that became active in the hierarchy to life: Awake and OnEnable, as Unity does.
		internal static void Activate(Transform t)
		{
			GameObject go = t.gameObject;
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in t.children.ToArray()) Activate(child);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.enabledField && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null, false);
		}

		internal static void Deactivate(Transform t)
		{
			foreach (Transform child in t.children.ToArray()) if (child.gameObject.activeSelf) Deactivate(child);
			foreach (Component c in t.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabledField) {
					Call(mb, "OnDisable", null, false);
					coroutines.RemoveAll(r => r.owner == mb);
				}
		}

		// Calls a message method by name (private ones too) with 0 or 1 argument; false when the type has no such method.
		internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, hasValue, value);
			if (m == null) return false;
			try {
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { value });
				// Any message method that returns an IEnumerator is run as a coroutine here,
				// Update included, which Unity refuses to run as a coroutine.
				if (r is IEnumerator e) StartCoroutine(mb, e);
			} catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}

		internal static MethodInfo FindMethod(Type type, string name, bool hasValue, object value = null)
		{
			string key = type.FullName + ":" + name + ":" + (hasValue ? (value == null ? "null" : value.GetType().FullName) : "");
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo best = null;
			for (Type t = type; t != null && best == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length > 1) continue;
					if (ps.Length == 1 && hasValue && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
					if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) continue;
					if (best == null || (ps.Length == 1) == hasValue) best = m;
				}
			methods[key] = best;
			return best;
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(name);
				if (t == null) foreach (Type x in SafeTypes(a)) if (x.Name == name) { t = x; break; }
				if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			}
			types[name] = found;
			return found;
		}

		static Type[] SafeTypes(Assembly a)
		{
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return Array.FindAll(e.Types, t => t != null); }
		}
	}
}
