// Stand-in for Unity: plain physics. Bodies fall under gravity and move by their velocity; a body
// with a Collider meets the colliders that have no Rigidbody, each an axis-aligned box (centre =
// position, size = localScale). A solid one holds it on its top, a trigger tells it once it enters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Acceleration, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// Mass 1: an acceleration acts over one physics step, an impulse at once.
		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			float k = mode == ForceMode.Acceleration ? Host.dt : 1f;
			velocity = new Vector3(velocity.x + x * k, velocity.y + y * k, velocity.z + z * k);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<Rigidbody, Collider>> touching = new HashSet<Tuple<Rigidbody, Collider>>();
		static readonly HashSet<Tuple<Rigidbody, Collider>> inside = new HashSet<Tuple<Rigidbody, Collider>>();

		internal static void Step()
		{
			var live = Host.objects.Where(o => o.activeInHierarchy).ToArray();
			var still = live.Where(o => o.rigidbody == null).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
			foreach (var body in live.Select(o => o.rigidbody).Where(b => b != null))
			{
				var t = body.transform;
				var prev = t.position;
				var v = body.velocity = new Vector3(body.velocity.x, body.velocity.y - 9.81f * Host.dt, body.velocity.z);
				t.position = new Vector3(prev.x + v.x * Host.dt, prev.y + v.y * Host.dt, prev.z + v.z * Host.dt);
				var box = body.GetComponent<Collider>();
				if (box == null) continue;
				foreach (var c in still)
				{
					if (!body.gameObject.activeInHierarchy) break;
					var key = Tuple.Create(body, c);
					bool overlap = Overlap(t, c.transform);
					if (c.isTrigger)
					{
						if (!overlap) inside.Remove(key);
						else if (inside.Add(key)) body.gameObject.SendMessage("OnTriggerEnter", c);
						continue;
					}
					float top = c.transform.position.y + c.transform.localScale.y / 2;
					if (overlap && prev.y >= top && body.velocity.y <= 0)
					{
						t.position = new Vector3(t.position.x, top + t.localScale.y / 2, t.position.z);
						body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
						touching.Add(key);
						body.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = c.gameObject });
					}
					else if (touching.Remove(key))
						body.gameObject.SendMessage("OnCollisionExit", new Collision { gameObject = c.gameObject });
				}
			}
		}

		static bool Overlap(Transform a, Transform b)
		{
			return Math.Abs(a.position.x - b.position.x) <= (a.localScale.x + b.localScale.x) / 2
				&& Math.Abs(a.position.y - b.position.y) <= (a.localScale.y + b.localScale.y) / 2
				&& Math.Abs(a.position.z - b.position.z) <= (a.localScale.z + b.localScale.z) / 2;
		}
	}
}
