// Stand-in for the Unity engine (UnityEngine): the host's Engine (scene, frame loop, lifecycle, coroutines, Instantiate, Destroy) and Time. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static double t;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// In this stub it equals deltaTime, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		/// <summary>
		/// In this stub it is fixed at 0.02 with no setter, unlike Unity, where fixedDeltaTime can
		/// be set.
		/// </summary>
		public static float fixedDeltaTime { get; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float time => (float)t;
		internal static int frameCount;
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		internal static bool loading;
		static double fixedAcc;

		public static void BeginLoad() { loading = true; }
		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject g in objects.ToArray())
				Activated(g);
		}

		public static void Step()
		{
			// In this stub every frame lasts exactly 1/60 of a second of unscaled time, unlike
			// Unity, which measures the real time between frames.
			Time.unscaledDeltaTime = 1f / 60f;
			Time.deltaTime = Time.timeScale / 60f;
			Time.t += Time.deltaTime;
			Time.frameCount++;
			Input.BeginFrame();
			var snap = new List<MonoBehaviour>();
			foreach (Component c in components) if (c is MonoBehaviour m) snap.Add(m);

			foreach (MonoBehaviour m in snap)
				if (!m.started && m.awoken && Runs(m)) { m.started = true; Call(m, "Start"); }

			fixedAcc += Time.deltaTime;
			float frameDt = Time.deltaTime;
			while (fixedAcc >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAcc -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour m in snap) if (m.started && Runs(m)) Call(m, "FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				Time.deltaTime = frameDt;
			}

			foreach (MonoBehaviour m in snap) if (m.started && Runs(m)) Call(m, "Update");
			RunRoutines(false);
			foreach (MonoBehaviour m in snap) if (m.started && Runs(m)) Call(m, "LateUpdate");
			RunRoutines(true);

			while (doomed.Count > 0) { Object o = doomed[0]; doomed.RemoveAt(0); DestroyNow(o); }
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) Kill(g);
			foreach (Component c in components) c.destroyed = true;
			objects.Clear();
			components.Clear();
			routines.Clear();
			doomed.Clear();
			loading = false;
			fixedAcc = 0;
			Time.t = 0;
			Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.Clear();
			Camera.cached = null;
			Physics.touching.Clear();
			Application.quitRequested = false;
		}

		static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.go.activeInHierarchy;

		// ---- messages, found by name on the runtime type and cached per type ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo mi)) return mi;
			MethodInfo found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (m.GetParameters().Length == 0 || (found == null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(Collision))))
						found = m;
			return methods[(type, name)] = found;
		}
		internal static void Call(MonoBehaviour m, string name, object arg = null)
		{
			MethodInfo mi = Find(m.GetType(), name);
			if (mi == null) return;
			try
			{
				object r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e && m.go.activeInHierarchy) StartRoutine(m, e);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
		}
		static void Report(Exception e) => Debug.LogError(e);

		internal static void Awaken(MonoBehaviour m) { if (!m.awoken) { m.awoken = true; Call(m, "Awake"); } }
		internal static void Enable(MonoBehaviour m) { if (!m.onEnabled) { m.onEnabled = true; Call(m, "OnEnable"); } }
		internal static void Disable(MonoBehaviour m) { if (m.onEnabled) { m.onEnabled = false; Call(m, "OnDisable"); } }

		static void Activated(GameObject g)
		{
			if (loading) return;
			foreach (Component c in g.comps.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) return;
				if (c is MonoBehaviour m && !m.destroyed)
				{
					Awaken(m);
					if (m.enabled && g.activeInHierarchy) Enable(m);
				}
			}
		}
		static void Deactivated(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m) { Disable(m); StopRoutines(m); }
		}
		static void Subtree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform t in g.transform.children) Subtree(t.go, list);
		}
		// Runs change, then sends OnDisable / Awake+OnEnable to the objects whose activeInHierarchy changed.
		internal static void ChangeActive(GameObject g, Action change)
		{
			var sub = new List<GameObject>();
			Subtree(g, sub);
			var before = sub.ConvertAll(o => o.activeInHierarchy);
			change();
			for (int i = 0; i < sub.Count; i++) if (before[i] && !sub[i].activeInHierarchy) Deactivated(sub[i]);
			for (int i = 0; i < sub.Count; i++) if (!before[i] && sub[i].activeInHierarchy) Activated(sub[i]);
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			var c = new Coroutine { owner = owner, routine = e };
			routines.Add(c);
			Advance(c);
			return c;
		}
		internal static void StopRoutines(MonoBehaviour m)
		{
			foreach (Coroutine c in routines) if (c.owner == (object)m) c.stopped = true;
		}
		static void Advance(Coroutine c)
		{
			bool more = false;
			try { more = !c.stopped && c.routine.MoveNext(); }
			catch (Exception ex) { Report(ex); }
			if (!more || c.stopped || c.owner.destroyed)
			{
				routines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			c.kind = 0;
			c.frame = Time.frameCount;
			if (y is WaitForSeconds ws) { c.kind = 1; c.resumeAt = Time.t + ws.seconds; }
			else if (y is WaitForEndOfFrame) c.kind = 2;
		}
		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.stopped || c.owner.destroyed) { routines.Remove(c); continue; }
				bool go = endOfFrame ? c.kind == 2
					: c.frame < Time.frameCount && (c.kind == 0 || (c.kind == 1 && Time.t >= c.resumeAt - 1e-5));
				if (go) Advance(c);
			}
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object obj)
		{
			if (!obj) return;
			obj.dying = true;
			doomed.Add(obj);
		}
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				var sub = new List<GameObject>();
				Subtree(g, sub);
				foreach (GameObject o in sub) Deactivated(o);
				foreach (GameObject o in sub)
					foreach (Component c in o.comps.ToArray())
						if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
				g.transform.parentT?.children.Remove(g.transform);
				g.transform.parentT = null;
				foreach (GameObject o in sub) Kill(o);
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				if (c is MonoBehaviour m)
				{
					Disable(m);
					StopRoutines(m);
					if (m.awoken) Call(m, "OnDestroy");
				}
				c.go?.comps.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(o => o.destroyed);
		}
		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.comps) c.destroyed = true;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src.transform, null, map);
			root.name = src.name + "(Clone)";
			foreach (var kv in map)
				if (kv.Key is Component from && !(from is Transform)) Fill((Component)kv.Value, from, map);
			if (position.HasValue)
			{
				root.transform.localPosition = position.Value;
				root.transform.localRotation = rotation;
			}
			var sub = new List<GameObject>();
			Subtree(root, sub);
			foreach (GameObject o in sub) if (o.activeInHierarchy) Activated(o);
			return root;
		}
		static GameObject CopyTree(Transform from, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(from.go.name) { tag = from.go.tag, layer = from.go.layer };
			g.self = from.go.self;
			Transform t = g.transform;
			t.localPosition = from.localPosition;
			t.localRotation = from.localRotation;
			t.localScale = from.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			map[from.go] = g;
			map[from] = t;
			foreach (Component c in from.go.comps)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType());
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform ch in from.children) CopyTree(ch, t, map);
			return g;
		}
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
		static void Fill(Component to, Component from, Dictionary<object, object> map)
		{
			Func<object, object> remap = v => Remap(v, map);
			to.CopyFrom(from, remap);
			if (!(from is MonoBehaviour)) return;
			if (!fieldCache.TryGetValue(from.GetType(), out var fields))
			{
				fields = new List<FieldInfo>();
				for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fieldCache[from.GetType()] = fields;
			}
			// In this stub every instance field is copied, private and unserialized ones included,
			// and reference objects other than arrays, lists and mapped objects are shared with
			// the original. Unity's Instantiate carries over only serialized fields.
			foreach (FieldInfo f in fields) f.SetValue(to, remap(f.GetValue(from)));
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
