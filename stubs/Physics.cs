// Stand-in for Unity's physics: every Collider is a sphere of radius at its object's position,
// rays and overlaps test those spheres, triggers send their messages each step, and the ground is
// the plane y = 0 for the CharacterController.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider
	{
		public bool isGrounded => transform.position.y <= 0;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		static Collider[] All() => World.objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToArray();

		/// <summary>The nearest sphere the ray enters; one that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			foreach (Collider c in All().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), disc = b * b - (Vector3.Dot(oc, oc) - c.radius * c.radius);
				if (oc.magnitude <= c.radius || disc < 0)
					continue;
				float t = -b - (float)System.Math.Sqrt(disc);
				if (t < 0 || t > maxDistance || (hitInfo.collider != null && t >= hitInfo.distance))
					continue;
				Vector3 point = origin + d * t;
				hitInfo = new RaycastHit { collider = c, point = point, normal = (point - c.transform.position).normalized, distance = t };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			All().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

		/// <summary>One physics step of trigger messages: Enter, then Stay while it lasts, then Exit.</summary>
		internal static void Step()
		{
			Collider[] all = All();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject
						&& Vector3.Distance(all[i].transform.position, all[j].transform.position) <= all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			foreach (var p in now)
				Notify(p, pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in pairs.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live).ToArray())
				Notify(p, "OnTriggerExit");
			pairs.Clear();
			pairs.UnionWith(now);
		}

		static void Notify((Collider a, Collider b) p, string message)
		{
			World.SendToObject(p.a.gameObject, message, p.b);
			World.SendToObject(p.b.gameObject, message, p.a);
		}
	}
}
