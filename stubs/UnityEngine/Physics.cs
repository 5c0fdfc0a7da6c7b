// Stand-in for the Unity engine (UnityEngine): plain box physics (colliders, rigidbodies, collisions, raycasts). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// The size is scaled but not rotated, so a rotated object keeps the box it would
				// have had unrotated; Unity's Collider.bounds encloses the rotated box.
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			center = ((BoxCollider)src).center;
			size = ((BoxCollider)src).size;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true, isKinematic;
		internal Vector3 force;
		// Unity's ForceMode.Force: applied at the next physics step as force / mass * dt.
		public void AddForce(Vector3 f) => force += f;
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			var r = (Rigidbody)src;
			mass = r.mass; useGravity = r.useGravity; isKinematic = r.isKinematic;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Skin = 1e-3f;
		internal static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		struct Box
		{
			public Vector3 min, max;
			public Vector3 center => (min + max) * 0.5f;
			public static Box Of(Bounds b) => new Box { min = b.min, max = b.max };
		}
		static float Get(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
		static Vector3 Axis(int i, float s) => i == 0 ? new Vector3(s, 0, 0) : i == 1 ? new Vector3(0, s, 0) : new Vector3(0, 0, s);

		static bool Dying(Component c)
		{
			if (c.destroyed || c.dying) return true;
			for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject.dying || t.gameObject.destroyed) return true;
			return false;
		}
		static bool Under(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}
		static Box BodyBox(Rigidbody rb, List<Collider> cols)
		{
			bool any = false;
			Box b = new Box { min = rb.transform.position, max = rb.transform.position };
			foreach (Collider c in cols)
			{
				if (!Under(c.transform, rb.transform)) continue;
				Bounds cb = c.bounds;
				if (!any) { b = Box.Of(cb); any = true; continue; }
				b.min = new Vector3(Math.Min(b.min.x, cb.min.x), Math.Min(b.min.y, cb.min.y), Math.Min(b.min.z, cb.min.z));
				b.max = new Vector3(Math.Max(b.max.x, cb.max.x), Math.Max(b.max.y, cb.max.y), Math.Max(b.max.z, cb.max.z));
			}
			return b;
		}
		static float Penetration(Box a, Box o, int i) =>
			Math.Min(Get(a.max, i) - Get(o.min, i), Get(o.max, i) - Get(a.min, i));
		// Axis of least overlap, with the normal pointing from o toward a.
		static Vector3 Normal(Box a, Box o)
		{
			int best = 0;
			for (int i = 1; i < 3; i++) if (Penetration(a, o, i) < Penetration(a, o, best)) best = i;
			return Axis(best, Get(a.center, best) >= Get(o.center, best) ? 1 : -1);
		}
		static bool Touch(Box a, Box o)
		{
			for (int i = 0; i < 3; i++) if (Penetration(a, o, i) < -Skin) return false;
			return true;
		}

		// First time in [0,1] at which box a moving by d touches o; normal points from o toward a.
		static bool Sweep(Box a, Vector3 d, Box o, out float t, out Vector3 n)
		{
			t = 0; n = Vector3.zero;
			Vector3 c = a.center, e = (a.max - a.min) * 0.5f;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity, minPen = float.PositiveInfinity;
			int axis = -1, penAxis = 0;
			for (int i = 0; i < 3; i++)
			{
				float ci = Get(c, i), di = Get(d, i), lo = Get(o.min, i) - Get(e, i), hi = Get(o.max, i) + Get(e, i);
				float pen = Math.Min(ci - lo, hi - ci);
				if (pen < minPen) { minPen = pen; penAxis = i; }
				if (Math.Abs(di) < 1e-9f)
				{
					if (ci <= lo + Skin || ci >= hi - Skin) return false;
					continue;
				}
				float t1 = (lo - ci) / di, t2 = (hi - ci) / di;
				if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (axis < 0 || enter > exit || exit <= 0 || enter > 1) return false;
			if (enter > 0) { t = enter; n = Axis(axis, -Math.Sign(Get(d, axis))); return true; }
			// Touching or overlapping at the start: a hit only if moving into the face of least overlap.
			float side = Get(c, penAxis) >= Get(o.center, penAxis) ? 1 : -1;
			if (Get(d, penAxis) * side >= 0) return false;
			n = Axis(penAxis, side);
			return true;
		}

		class Pair { public Rigidbody rb; public Collider col; public Vector3 normal; }

		internal static void Simulate(float dt)
		{
			var bodies = new List<Rigidbody>();
			var cols = new List<Collider>();
			foreach (Component c in Engine.components.ToArray())
			{
				if (c.destroyed || !c.gameObject.activeInHierarchy || Dying(c)) continue;
				if (c is Rigidbody rb && !rb.isKinematic) bodies.Add(rb);
				else if (c is Collider col) cols.Add(col);
			}
			var pairs = new Dictionary<(int, int), Pair>();
			foreach (Rigidbody rb in bodies)
			{
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.velocity += rb.force / rb.mass * dt;
				rb.force = Vector3.zero;
				Vector3 d = rb.velocity * dt;
				for (int pass = 0; pass < 3 && d.sqrMagnitude > 0; pass++)
				{
					Box box = BodyBox(rb, cols);
					float best = 2; Vector3 bestN = Vector3.zero; Collider hit = null;
					foreach (Collider c in cols)
					{
						if (Under(c.transform, rb.transform)) continue;
						if (Sweep(box, d, Box.Of(c.bounds), out float t, out Vector3 n) && t < best) { best = t; bestN = n; hit = c; }
					}
					if (hit == null) { rb.transform.position += d; break; }
					rb.transform.position += d * best;
					var key = Key(rb.gameObject, hit.gameObject);
					if (!pairs.ContainsKey(key)) pairs[key] = new Pair { rb = rb, col = hit, normal = bestN };
					float into = Vector3.Dot(rb.velocity, bestN);
					// Only the part of the velocity that points into the surface is removed, and
					// the sliding part is kept in full, so there is no friction and the body never
					// turns; in Unity, the default physics material applies friction and contacts
					// can rotate the body.
					if (into < 0) rb.velocity -= bestN * into;
					d = d * (1 - best);
					float dn = Vector3.Dot(d, bestN);
					if (dn < 0) d -= bestN * dn;
				}
			}
			foreach (Rigidbody rb in bodies)
			{
				Box box = BodyBox(rb, cols);
				foreach (Collider c in cols)
				{
					if (Under(c.transform, rb.transform)) continue;
					Box o = Box.Of(c.bounds);
					var key = Key(rb.gameObject, c.gameObject);
					if (!pairs.ContainsKey(key) && Touch(box, o)) pairs[key] = new Pair { rb = rb, col = c, normal = Normal(box, o) };
				}
			}
			foreach (var kv in pairs)
			{
				if (touching.Contains(kv.Key)) continue;
				Pair p = kv.Value;
				if (Dying(p.rb) || Dying(p.col)) continue;
				Box a = BodyBox(p.rb, cols), o = Box.Of(p.col.bounds);
				Send(p.rb.gameObject, new Collision { gameObject = p.col.gameObject, contacts = Contact(a, o, p.normal) });
				Send(p.col.gameObject, new Collision { gameObject = p.rb.gameObject, contacts = Contact(o, a, -p.normal) });
			}
			touching = new HashSet<(int, int)>(pairs.Keys);
		}
		static (int, int) Key(GameObject a, GameObject b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);
		// Point on o's surface facing the receiver a, below a's centre.
		static ContactPoint[] Contact(Box a, Box o, Vector3 n)
		{
			Vector3 c = a.center;
			Vector3 p = new Vector3(Mathf.Clamp(c.x, o.min.x, o.max.x), Mathf.Clamp(c.y, o.min.y, o.max.y), Mathf.Clamp(c.z, o.min.z, o.max.z));
			if (n.x != 0) p.x = n.x > 0 ? o.max.x : o.min.x;
			if (n.y != 0) p.y = n.y > 0 ? o.max.y : o.min.y;
			if (n.z != 0) p.z = n.z > 0 ? o.max.z : o.min.z;
			return new[] { new ContactPoint { point = p } };
		}
		static void Send(GameObject g, Collision col)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && m.awoken) Engine.Call(m, "OnCollisionEnter", col);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, ~4);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance, ~4);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(origin, direction, out hit, maxDistance, ~4);
		static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default;
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0) return false;
			float best = maxDistance;
			foreach (Component comp in Engine.components.ToArray())
			{
				if (!(comp is Collider c) || c.destroyed || !c.gameObject.activeInHierarchy) continue;
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Get(origin, i), di = Get(d, i), lo = Get(b.min, i), hi = Get(b.max, i);
					if (Math.Abs(di) < 1e-12f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / di, t2 = (hi - o) / di;
					if (Math.Min(t1, t2) > tmin) { tmin = Math.Min(t1, t2); axis = i; }
					tmax = Math.Min(tmax, Math.Max(t1, t2));
				}
				if (miss || axis < 0 || tmin < 0 || tmin > tmax || tmin > best) continue;
				best = tmin;
				hit = new RaycastHit { point = origin + d * tmin, normal = Axis(axis, -Math.Sign(Get(d, axis))), distance = tmin, collider = c };
			}
			return hit.collider != null;
		}
	}
}
