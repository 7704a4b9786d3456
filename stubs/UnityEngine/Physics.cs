// Stand-in for the Unity engine (not Unity's code): colliders, rays, triggers and cameras. No rigid-body
// dynamics: the scripts move everything by transforms. Screen rays meet the object under the finger.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get => on; set => on = value; }
		public bool isTrigger { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal bool Live => on && !isDestroyed && gameObject.activeInHierarchy;

		/// <summary>The collider's box in world space (its corners' bounds).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 min = Vector3.one * float.MaxValue, max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 w = transform.TransformPoint(c);
					min = new Vector3(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y), Mathf.Min(min.z, w.z));
					max = new Vector3(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y), Mathf.Max(max.z, w.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			if (!Live) return false;
			// Unlike Unity, which tests the ray against the collider's shape, a screen ray here
			// meets only the object it picked, at the distance from the ray's origin to that
			// object's position.
			if (ray.fromScreen)
			{
				if (ray.picked != gameObject) return false;
				hit = new RaycastHit { collider = this, distance = Vector3.Distance(ray.origin, transform.position) };
				return true;
			}
			// The box in the collider's own space, where it is axis-aligned (slab test).
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 e = size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < -e[i] || o[i] > e[i]) return false; continue; }
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2)); tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			// As in Unity, a ray that starts inside the box does not meet it.
			if (tmin < 0 || tmax < tmin) return false;
			float t = tmin;
			Vector3 p = ray.origin + ray.direction * t;
			float dist = Vector3.Distance(ray.origin, p);
			if (dist > maxDistance) return false;
			hit = new RaycastHit { collider = this, distance = dist };
			return true;
		}
	}

	public class BoxCollider : Collider { }

	public static class Physics
	{
		const int DefaultRaycastLayers = ~4;
		static IEnumerable<Collider> Colliders => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live).ToList();

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray, out hit, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default;
			bool found = false;
			foreach (var c in Colliders)
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out var h, maxDistance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) =>
			Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) =>
			Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// <summary>Overlapping colliders where one is a trigger call OnTriggerEnter once on both sides.</summary>
		internal static void Triggers()
		{
			// Unlike Unity, where trigger messages need a Rigidbody on one of the two objects, any
			// overlap of live boxes with a trigger counts here, and only OnTriggerEnter is sent,
			// never OnTriggerStay or OnTriggerExit.
			var all = Colliders.ToList();
			var now = new HashSet<(Collider, Collider)>();
			var listening = all.Where(c => Listens(c.gameObject)).ToList();
			foreach (var a in listening)
				foreach (var b in all)
				{
					if (a == b || !(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
					if (now.Contains(key) || !a.bounds.Intersects(b.bounds)) continue;
					now.Add(key);
				}
			foreach (var (a, b) in now.Where(k => !touching.Contains(k)).ToList())
			{
				if (a.Live && b.Live) Engine.SendTo(a.gameObject, "OnTriggerEnter", b);
				if (a.Live && b.Live) Engine.SendTo(b.gameObject, "OnTriggerEnter", a);
			}
			touching.Clear();
			touching.UnionWith(now);
		}
		static bool Listens(GameObject g) => g.components.OfType<MonoBehaviour>().Any(b => Engine.Find(b.GetType(), "OnTriggerEnter") != null);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float depth { get; set; }
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		/// <summary>Screen picking is the renderer's part: the ray carries the object under the finger at that point.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			GameObject over = Input.ObjectAt(p);
			Vector3 dir = over ? over.transform.position - transform.position : transform.forward;
			return new Ray(transform.position, dir.sqrMagnitude > 0 ? dir : Vector3.forward) { picked = over, fromScreen = true };
		}
	}
}
