// Stand-in for Unity's physics: box-bounds Colliders with trigger contacts, and a Rigidbody that integrates its spin.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, Acceleration = 5 }

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;
		public Bounds bounds {
			get {
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, maxAngularVelocity = 7;
		[System.NonSerialized] Vector3 torque;

		public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(t), mode);
		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force) {
			Vector3 a = mode == ForceMode.Force || mode == ForceMode.Impulse ? t / mass : t;
			torque += mode == ForceMode.Force || mode == ForceMode.Acceleration ? a * Time.deltaTime : a;
		}

		internal void Step() {
			angularVelocity += torque;
			torque = Vector3.zero;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			float angle = angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg;
			if (angle > 0) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity) * transform.rotation;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void Step() {
			var live = Host.objects.Where(g => g.live).ToArray();
			foreach (Rigidbody body in live.SelectMany(g => g.components.OfType<Rigidbody>()).ToArray()) body.Step();
			Collider[] cols = live.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++)
					if (cols[i].gameObject != cols[j].gameObject && cols[i].bounds.Intersects(cols[j].bounds)) touching.Add((cols[i], cols[j]));
			var entered = touching.Where(p => !contacts.Contains(p)).ToArray();
			contacts.Clear();
			contacts.UnionWith(touching);
			// OnTriggerEnter is sent for every newly overlapping pair, even when neither collider
			// is a trigger or has a Rigidbody; Unity needs a trigger collider and a Rigidbody, and
			// sends OnCollisionEnter for non-trigger contacts.
			foreach (var (a, b) in entered) {
				Trigger(a.gameObject, b);
				Trigger(b.gameObject, a);
			}
		}

		static void Trigger(GameObject g, Collider other) {
			if (!g.live || other.destroyed) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Host.Call(c, "OnTriggerEnter", other);
		}
	}
}
