// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, attributes. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = NewId();
		internal static int NewId() => ++nextId;
		internal bool destroyed, dying;
		string objName = "";
		public virtual string name { get => objName; set => objName = value; }

		// Unity's null rule: a destroyed Object counts as null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o == null ? !this : o is Object u && this == u;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Engine.Clone(original, null, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.QueueDestroy(obj);
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.components)
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
			return null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (Component c in Engine.components)
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) r.Add(c);
			return r.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool self = true;
		Transform tr;
		/// <summary>
		/// A plain field takes any string here, whereas in Unity, assigning a tag that is not
		/// defined in the project reports an error.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			comps.Add(tr);
			Engine.objects.Add(this);
			Engine.components.Add(tr);
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (value != self) Engine.ChangeActive(this, () => self = value);
		}

		/// <summary>
		/// This matches the whole name only, whereas Unity's GameObject.Find treats a name that
		/// contains '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var r = new List<GameObject>();
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>()
		{
			var r = new List<T>();
			foreach (Component c in comps) if (c is T t) r.Add(t);
			return r.ToArray();
		}
		// Searches this object and its children, depth first; without includeInactive only
		// objects active below the starting object are searched.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var r = new List<T>();
			Collect(this, r, includeInactive);
			return r.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> r, bool all)
		{
			if (!all && !g.self) return;
			foreach (Component c in g.comps) if (c is T t) r.Add(t);
			foreach (Transform ch in g.tr.children) Collect(ch.go, r, all);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rq in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in rq.types)
					if (GetComponent(need) == null) AddComponent(need);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour m && activeInHierarchy && !Engine.loading)
			{
				Engine.Awaken(m);
				if (m.enabled) Engine.Enable(m);
			}
			return c;
		}
		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			Engine.components.Add(c);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Component : Object
	{
		internal GameObject go;
		public Component() { }
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
		/// <summary>
		/// A tag that is not defined simply compares unequal here, where Unity reports an error for
		/// an undefined tag.
		/// </summary>
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

		public Renderer renderer => go.renderer;
		public Rigidbody rigidbody => go.rigidbody;
		public GUIText guiText => go.guiText;
		public GUITexture guiTexture => go.guiTexture;
		public Animation animation => go.animation;
		public Camera camera => go.camera;

		// Copies the engine-side state for Instantiate; remap points references into the copy.
		internal virtual void CopyFrom(Component src, Func<object, object> remap) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (value == on) return;
				on = value;
				if (this is MonoBehaviour m && go != null && !destroyed && go.activeInHierarchy && !Engine.loading)
				{
					if (value) { Engine.Awaken(m); Engine.Enable(m); }
					else Engine.Disable(m);
				}
			}
		}
		internal override void CopyFrom(Component src, Func<object, object> remap) { on = ((Behaviour)src).on; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.StartRoutine(this, routine);
		}
		public void StopAllCoroutines() => Engine.StopRoutines(this);
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool stopped;
		internal int kind, frame; // kind: 0 next frame, 1 seconds, 2 end of frame
		internal double resumeAt;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			for (Transform t = p; t != null; t = t.parentT) if (t == this) return;
			if (p == parentT) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Engine.ChangeActive(go, () =>
			{
				parentT?.children.Remove(this);
				parentT = p;
				p?.children.Add(this);
			});
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			if (p != null)
			{
				Vector3 ps = p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.go.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) => Find(path);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		// Unity 4's obsolete form: about a world axis through this object's position, angle in radians.
		public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}
}
