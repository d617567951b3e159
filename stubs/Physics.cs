// Stand-in for the Unity engine: plain physics. A Rigidbody moves its object by its velocity each
// fixed step; every Collider is a sphere of the stand-in's own radius. Overlapping pairs (one of them
// with a Rigidbody) get OnCollisionEnter/Stay, or OnTriggerEnter/Exit when either is a trigger.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		/// <summary>Degrees per second about each axis.</summary>
		public Vector3 angularVelocity = Vector3.zero;

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		/// <summary>A unit mass: the force changes the velocity over one fixed step.</summary>
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime; }

		/// <summary>Pushes away from the explosion, weaker towards the radius; upwardsModifier lowers the centre for lift.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 centre = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 d = transform.position - centre;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			velocity += (dist > 0f ? d / dist : Vector3.up) * explosionForce * falloff;
		}
	}

	public class Collider : Component
	{
		/// <summary>The sphere's radius in world units.</summary>
		public float radius = 1f;
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody rb && rb) return rb;
				return null;
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider> Colliders() => Engine.LiveComponents().OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => Vector3.Distance(c.transform.position, position) < radius + c.radius).ToArray();

		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Engine.LiveComponents().OfType<Rigidbody>().Where(r => r.gameObject.activeInHierarchy).ToList())
			{
				rb.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero) rb.transform.rotation = Quaternion.Euler(rb.angularVelocity * dt) * rb.transform.rotation;
			}
			List<Collider> cols = Colliders();
			var bodies = cols.ToDictionary(c => c, c => c.attachedRigidbody != null);
			var ids = new HashSet<int>(cols.Select(c => c.id));
			touching.RemoveWhere(p => !ids.Contains(p.Item1) || !ids.Contains(p.Item2));
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (!bodies[a] && !bodies[b]) continue;
					if (a.transform.root == b.transform.root) continue;
					bool overlap = (a.transform.position - b.transform.position).sqrMagnitude < (a.radius + b.radius) * (a.radius + b.radius);
					bool was = touching.Contains((a.id, b.id));
					bool trigger = a.isTrigger || b.isTrigger;
					if (overlap && !was)
					{
						touching.Add((a.id, b.id));
						Send(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
					}
					else if (overlap && !trigger) Send(a, b, "OnCollisionStay", false);
					else if (!overlap && was)
					{
						touching.Remove((a.id, b.id));
						if (trigger) Send(a, b, "OnTriggerExit", true);
					}
				}
		}

		static void Send(Collider a, Collider b, string method, bool trigger)
		{
			GameObject ga = a.gameObject, gb = b.gameObject;
			if (trigger)
			{
				Engine.Message(ga, method, b);
				Engine.Message(gb, method, a);
			}
			else
			{
				Engine.Message(ga, method, new Collision { gameObject = gb, collider = b });
				Engine.Message(gb, method, new Collision { gameObject = ga, collider = a });
			}
		}
	}
}
