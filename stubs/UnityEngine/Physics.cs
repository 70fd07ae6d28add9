// Stand-in for the Unity engine (not rebuilt here): Physics. Colliders are axis-aligned boxes; Raycast, SphereCast
// and OverlapSphere test them for real (nearest first, layer masks honoured). Each frame Step moves non-kinematic
// rigidbodies, measures character controllers and sends OnCollisionEnter when a moving collider starts to touch another.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2); // every layer but Ignore Raycast
		const float Gravity = -9.81f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static Physics() { Host.Resetting += () => contacts.Clear(); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, 0, direction, out _, maxDistance, layerMask);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, 0, direction, out hitInfo, maxDistance, layerMask);

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);

		/// <summary>Every collider within radius of the point, nearest first.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
			=> Colliders(-1).Select(c => (c, d: Distance(position, c))).Where(p => p.d <= radius).OrderBy(p => p.d).Select(p => p.c).ToArray();

		/// <summary>Enabled colliders on live active objects whose layer is in the mask.</summary>
		static List<Collider> Colliders(int mask) => Host.all.Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && c).ToList();

		/// <summary>A ray (radius 0) or a sphere swept along it; colliders it starts inside are not hit, as in Unity.</summary>
		static bool Cast(Vector3 o, float r, Vector3 dir, out RaycastHit hit, float maxDistance, int mask)
		{
			hit = default;
			dir.Normalize();
			if (dir.sqrMagnitude == 0) return false;
			float best = float.PositiveInfinity, len = Math.Min(maxDistance, 1e5f);
			foreach (var c in Colliders(mask))
			{
				c.Box(out var min, out var max);
				var pad = new Vector3(r, r, r);
				if (!Slab(o, dir, min - pad, max + pad, out float t0, out float t1) || t0 > len) continue;
				float t = r == 0 ? t0 : Sweep(o, dir, r, min, max, Math.Max(t0, 0), Math.Min(t1, len));
				if (t < 0 || t > maxDistance || t >= best) continue;
				best = t;
				hit = new RaycastHit { collider = c };
			}
			return hit.collider != null;
		}

		/// <summary>Where the line enters (t0) and leaves (t1) the box; false if it misses or the box is behind.</summary>
		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t0, out float t1)
		{
			t0 = float.NegativeInfinity; t1 = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = At(o, i), di = At(d, i), lo = At(min, i), hi = At(max, i);
				if (Math.Abs(di) < 1e-9f)
				{
					if (oi < lo || oi > hi) return false;
					continue;
				}
				float a = (lo - oi) / di, b = (hi - oi) / di;
				t0 = Math.Max(t0, Math.Min(a, b));
				t1 = Math.Min(t1, Math.Max(a, b));
			}
			return t0 <= t1 && t1 >= 0;
		}

		/// <summary>First t in [a, b] where the sphere touches the box, or -1. The distance from the moving centre to the
		/// box is convex in t: find its lowest point, then bisect towards the entry.</summary>
		static float Sweep(Vector3 o, Vector3 d, float r, Vector3 min, Vector3 max, float a, float b)
		{
			if (Distance(o, min, max) <= r) return -1;
			float lo = a, hi = b;
			for (int i = 0; i < 60; i++)
			{
				float m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
				if (Distance(o + d * m1, min, max) < Distance(o + d * m2, min, max)) hi = m2; else lo = m1;
			}
			if (Distance(o + d * lo, min, max) > r) return -1;
			hi = lo; lo = a;
			for (int i = 0; i < 40; i++)
			{
				float m = (lo + hi) / 2;
				if (Distance(o + d * m, min, max) <= r) hi = m; else lo = m;
			}
			return hi;
		}

		static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
		static Vector3 Closest(Vector3 p, Vector3 min, Vector3 max)
			=> new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
		static float Distance(Vector3 p, Vector3 min, Vector3 max) => (p - Closest(p, min, max)).magnitude;
		static float Distance(Vector3 p, Collider c) { c.Box(out var min, out var max); return Distance(p, min, max); }

		static bool Dynamic(Collider c) => c.GetComponent<Rigidbody>() != null || c.GetComponent<CharacterController>() != null;

		/// <summary>Once a frame (Host.Frame): gravity and velocity for rigidbodies, character controller velocity,
		/// then OnCollisionEnter to both objects of each pair that starts to overlap.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (var g in Host.all.Where(g => g.activeInHierarchy).ToList())
				foreach (var c in g.components)
					if (c is Rigidbody rb && !rb.isKinematic)
					{
						rb.velocity.y += Gravity * dt;
						rb.transform.position += rb.velocity * dt;
					}
					else if (c is CharacterController cc)
					{
						var p = cc.transform.position;
						cc.velocity = cc.measured ? (p - cc.last) / dt : Vector3.zero;
						cc.last = p;
						cc.measured = true;
					}

			var all = Colliders(-1);
			var boxes = all.Select(c => { c.Box(out var min, out var max); return (min, max, dyn: Dynamic(c)); }).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var enter = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = 0; j < all.Count; j++)
				{
					if (!boxes[i].dyn) break;
					var (a, b) = (all[i], all[j]);
					if (i == j || boxes[j].dyn && j < i || a.transform.root == b.transform.root || !Overlap(boxes[i].min, boxes[i].max, boxes[j].min, boxes[j].max)) continue;
					now.Add((a, b));
					if (!contacts.Contains((a, b)) && !contacts.Contains((b, a))) enter.Add((a, b));
				}
			contacts = now;
			foreach (var (a, b) in enter)
			{
				Send(a, b);
				Send(b, a);
			}
		}

		static bool Overlap(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1)
			=> a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;

		static void Send(Collider to, Collider other)
		{
			var collision = new Collision { gameObject = other.gameObject };
			foreach (var c in to.gameObject.components.ToList()) Host.SendMessageTo(c, "OnCollisionEnter", new object[] { collision });
		}
	}
}
