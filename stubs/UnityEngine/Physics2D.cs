// Stand-in for the Unity engine's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D,
// Collision2D, Physics2D). Only what the game's scripts and the scene builder use.
// Each fixed step (Physics2D.Simulate, called by the frame loop after FixedUpdate) moves the dynamic
// bodies by gravity and velocity, finds the overlapping collider pairs (axis-aligned boxes, swept
// over the step so a fast body cannot pass through a thin one) and sends OnTriggerEnter2D/Stay2D/
// Exit2D or OnCollisionEnter2D. The only collision response: a dynamic body stops against a solid
// collider that has no body (the floor, walls), as with a material of no bounce and no friction;
// other bodies pass through each other. A body whose object is deactivated loses its motion.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	public class Rigidbody2D : Behaviour {
		public float mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;   // kinematic: not moved by gravity or forces, only by its velocity; still detects contacts

		[NonSerialized] Vector2 m_Velocity;       // state of the simulation: not copied by Instantiate
		[NonSerialized] float m_AngularVelocity;
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public float angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } } // degrees per second

		float Mass { get { return mass > 0f ? mass : 1f; } }

		// Out of the simulation (object deactivated): the body is gone, and with it its motion.
		internal override void EngineDisable() { m_Velocity = new Vector2(0f, 0f); m_AngularVelocity = 0f; }

		// velocity += force * fixedDeltaTime / mass.
		public void AddForce(Vector2 force) {
			if (isKinematic) return;
			float k = Time.fixedDeltaTime / Mass;
			m_Velocity = new Vector2(m_Velocity.x + force.x * k, m_Velocity.y + force.y * k);
		}

		// Torque over one fixed step, with the moment of inertia taken as the mass (radians turned into degrees).
		public void AddTorque(float torque) {
			if (isKinematic) return;
			m_AngularVelocity += torque * Time.fixedDeltaTime / Mass * 57.29578f;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		// The Rigidbody2D on this object or the nearest parent that has one.
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// Unscaled size of the shape's axis-aligned box.
		internal virtual Vector2 LocalSize { get { return new Vector2(0f, 0f); } }

		// World box: centre = position + offset * scale, half extents = size * |scale| / 2, with the
		// lossy scale (the object's localScale times its parents'). Rotation is ignored.
		internal void WorldBox(out Vector2 center, out Vector2 half) {
			Vector3 s = transform.lossyScale;
			float sx = s.x, sy = s.y;
			Vector3 p = transform.position;
			center = new Vector2(p.x + offset.x * sx, p.y + offset.y * sy);
			Vector2 size = LocalSize;
			half = new Vector2(Math.Abs(size.x * sx) * 0.5f, Math.Abs(size.y * sy) * 0.5f);
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 LocalSize { get { return size; } }
	}

	// What a receiver of OnCollisionEnter2D gets: collider/rigidbody are the other side's.
	public class Collision2D {
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		// As in Unity: the other side's body object if it has a body, else its collider's object.
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics2D {
		static readonly Vector2 DefaultGravity = new Vector2(0f, -9.81f);
		public static Vector2 gravity = DefaultGravity;

		static readonly bool[] ignored = new bool[32 * 32];

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) {
			CheckLayer(layer1); CheckLayer(layer2);
			ignored[layer1 * 32 + layer2] = ignore;
			ignored[layer2 * 32 + layer1] = ignore;
		}

		static void CheckLayer(int layer) {
			if (layer < 0 || layer > 31) throw new ArgumentOutOfRangeException("layer", "Layer numbers must be between 0 and 31.");
		}

		// A touching pair, from the last step, with the kind of contact it started as.
		sealed class Contact {
			public Collider2D a, b;
			public bool trigger;
		}

		// One enabled collider on an active scene object, for this step.
		sealed class Shape {
			public Collider2D c;
			public Rigidbody2D rb;
			public GameObject go;
			public int layer;
			public Vector2 center, half, delta; // delta: how far its body moved in this step
		}

		// Unordered pair of colliders, compared by reference.
		sealed class PairComparer : IEqualityComparer<ValueTuple<Collider2D, Collider2D>> {
			public bool Equals(ValueTuple<Collider2D, Collider2D> x, ValueTuple<Collider2D, Collider2D> y) {
				return (ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2))
					|| (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
			}
			public int GetHashCode(ValueTuple<Collider2D, Collider2D> p) {
				return RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
			}
		}

		static List<Contact> contacts = new List<Contact>();
		static Dictionary<ValueTuple<Collider2D, Collider2D>, Contact> contactIndex =
			new Dictionary<ValueTuple<Collider2D, Collider2D>, Contact>(new PairComparer());

		// Forget the layer matrix, the gravity setting and every contact.
		internal static void Reset() {
			Array.Clear(ignored, 0, ignored.Length);
			gravity = DefaultGravity;
			contacts.Clear();
			contactIndex.Clear();
		}

		internal static void Simulate(float dt) {
			// 1. Move the bodies (kinematic ones by their velocity alone).
			var moved = new Dictionary<Rigidbody2D, Vector2>(ReferenceEqualityComparer.Instance);
			foreach (Rigidbody2D rb in Object.FindObjectsOfType(typeof(Rigidbody2D))) {
				if (rb == null) continue;
				float g = rb.isKinematic ? 0f : rb.gravityScale * dt;
				Vector2 v = new Vector2(rb.velocity.x + gravity.x * g, rb.velocity.y + gravity.y * g);
				rb.velocity = v;
				Transform t = rb.transform;
				Vector3 p = t.position;
				t.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
				moved[rb] = new Vector2(v.x * dt, v.y * dt);
				if (rb.angularVelocity != 0f) t.Rotate(new Vector3(0f, 0f, rb.angularVelocity * dt));
			}

			// 2. Collect the colliders that take part.
			var shapes = new List<Shape>();
			var byCollider = new Dictionary<Collider2D, Shape>(ReferenceEqualityComparer.Instance);
			foreach (Collider2D c in Object.FindObjectsOfType(typeof(Collider2D))) {
				if (!Live(c)) continue;
				var s = new Shape { c = c, rb = c.attachedRigidbody, go = c.gameObject };
				s.layer = s.go.layer;
				c.WorldBox(out s.center, out s.half);
				Vector2 d;
				if (s.rb != null && moved.TryGetValue(s.rb, out d)) s.delta = d;
				shapes.Add(s);
				byCollider[c] = s;
			}

			// 3. Find the overlapping pairs.
			var found = new List<Contact>();
			for (int i = 0; i < shapes.Count; i++) {
				Shape a = shapes[i];
				for (int j = i + 1; j < shapes.Count; j++) {
					Shape b = shapes[j];
					if (a.rb == null && b.rb == null) continue;             // a pair needs a body
					if (a.rb != null && ReferenceEquals(a.rb, b.rb)) continue; // same body
					if (ReferenceEquals(a.go, b.go)) continue;              // same object
					if (ignored[a.layer * 32 + b.layer]) continue;
					if (!Overlaps(a, b)) continue;
					found.Add(new Contact { a = a.c, b = b.c, trigger = a.c.isTrigger || b.c.isTrigger });
				}
			}

			// A dynamic body that moved into a solid collider without a body is set back against
			// its side and stops across it.
			foreach (Contact f in found) {
				if (f.trigger) continue;
				Shape a = byCollider[f.a], b = byCollider[f.b];
				if (b.rb == null) Stop(a, b); else if (a.rb == null) Stop(b, a);
			}

			// 4. Send the messages and keep the new contact state.
			var oldIndex = contactIndex;
			var oldContacts = contacts;
			contacts = new List<Contact>();
			contactIndex = new Dictionary<ValueTuple<Collider2D, Collider2D>, Contact>(new PairComparer());
			var stillTouching = new HashSet<Contact>();
			foreach (Contact f in found) {
				Contact old;
				if (oldIndex.TryGetValue((f.a, f.b), out old) && old.trigger == f.trigger) stillTouching.Add(old);
			}

			// Ended contacts (also those that switched between trigger and solid): OnTriggerExit2D to
			// the sides still active, when neither collider was destroyed.
			foreach (Contact old in oldContacts) {
				if (stillTouching.Contains(old) || !old.trigger) continue;
				if (Dead(old.a) || Dead(old.b)) continue;
				Send(old.a, "OnTriggerExit2D", old.b);
				Send(old.b, "OnTriggerExit2D", old.a);
			}

			foreach (Contact f in found) {
				Contact old;
				bool continuing = oldIndex.TryGetValue((f.a, f.b), out old) && old.trigger == f.trigger;
				// A message earlier in this step may have disabled, deactivated or destroyed one side.
				if (!Live(f.a) || !Live(f.b)) {
					if (continuing && f.trigger && !Dead(f.a) && !Dead(f.b)) {
						Send(f.a, "OnTriggerExit2D", f.b);
						Send(f.b, "OnTriggerExit2D", f.a);
					}
					continue;
				}
				contacts.Add(f);
				contactIndex[(f.a, f.b)] = f;
				if (f.trigger) {
					string msg = continuing ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Send(f.a, msg, f.b);
					Send(f.b, msg, f.a);
				} else if (!continuing) {
					Rigidbody2D ra = f.a.attachedRigidbody, rb = f.b.attachedRigidbody;
					Send(f.a, "OnCollisionEnter2D", new Collision2D { collider = f.b, rigidbody = rb });
					Send(f.b, "OnCollisionEnter2D", new Collision2D { collider = f.a, rigidbody = ra });
				}
			}
		}

		// Where the body's box was at the start of the step tells the side it came from.
		static void Stop(Shape s, Shape wall) {
			if (s.rb.isKinematic) return;
			Vector2 start = new Vector2(s.center.x - s.delta.x, s.center.y - s.delta.y);
			float dx = 0f, dy = 0f;
			const float e = 1e-4f;
			if (start.y - s.half.y >= wall.center.y + wall.half.y - e) dy = wall.center.y + wall.half.y + s.half.y - s.center.y;
			else if (start.y + s.half.y <= wall.center.y - wall.half.y + e) dy = wall.center.y - wall.half.y - s.half.y - s.center.y;
			else if (start.x - s.half.x >= wall.center.x + wall.half.x - e) dx = wall.center.x + wall.half.x + s.half.x - s.center.x;
			else if (start.x + s.half.x <= wall.center.x - wall.half.x + e) dx = wall.center.x - wall.half.x - s.half.x - s.center.x;
			else return;
			Transform t = s.rb.transform;
			Vector3 p = t.position;
			t.position = new Vector3(p.x + dx, p.y + dy, p.z);
			s.center = new Vector2(s.center.x + dx, s.center.y + dy);
			if (dy != 0f) s.rb.velocity = new Vector2(s.rb.velocity.x, 0f);
			if (dx != 0f) s.rb.velocity = new Vector2(0f, s.rb.velocity.y);
		}

		static bool Dead(Collider2D c) {
			return c == null || c.gameObject == null;
		}

		static bool Live(Collider2D c) {
			return !Dead(c) && c.enabled && c.gameObject.activeInHierarchy;
		}

		// To the collider's object and, when the body is on a parent, to the body's object too;
		// only to objects that are still there and active.
		static void Send(Collider2D receiver, string message, object arg) {
			if (Dead(receiver)) return;
			GameObject go = receiver.gameObject;
			if (go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = receiver.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, go) && rb.gameObject.activeInHierarchy)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// Do the two boxes overlap at some moment of the step? Seen from b, a moved by the
		// difference of their displacements: test that segment of a's centre against b's box grown
		// by a's half extents (a touching edge is not an overlap).
		static bool Overlaps(Shape a, Shape b) {
			Vector2 d = new Vector2(a.delta.x - b.delta.x, a.delta.y - b.delta.y);
			float hx = a.half.x + b.half.x, hy = a.half.y + b.half.y;
			float t0 = 0f, t1 = 1f;
			return Slab(a.center.x - d.x, d.x, b.center.x - hx, b.center.x + hx, ref t0, ref t1)
				&& Slab(a.center.y - d.y, d.y, b.center.y - hy, b.center.y + hy, ref t0, ref t1);
		}

		// Narrow [t0, t1] to the times at which start + t * move lies strictly inside (min, max).
		static bool Slab(float start, float move, float min, float max, ref float t0, ref float t1) {
			if (Math.Abs(move) < 1e-9f) return start > min && start < max;
			float ta = (min - start) / move, tb = (max - start) / move;
			if (ta > tb) { float x = ta; ta = tb; tb = x; }
			if (ta > t0) t0 = ta;
			if (tb < t1) t1 = tb;
			return t0 < t1;
		}
	}
}
