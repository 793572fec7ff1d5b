// Stands in for the Unity engine's 2D physics, plainly: boxes, falling bodies that land on solid
// boxes, OverlapCircle, and trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1), offset;

		// Left, bottom, right, top.
		internal (float l, float b, float r, float t) Box() {
			var p = transform.position;
			float x = p.x + offset.x, y = p.y + offset.y;
			return (x - size.x / 2, y - size.y / 2, x + size.x / 2, y + size.y / 2);
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		// An impulse changes the velocity at once; a force over one fixed step.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			float k = (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
			velocity.x += force.x * k;
			velocity.y += force.y * k;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public static class Physics2D {
		public static float gravity = -9.81f;
		const float E = 0.001f;
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		static List<T> Of<T>(List<GameObject> objects) => objects.SelectMany(g => g.GetComponents<T>()).ToList();

		// A solid box in the mask that the circle touches, else null.
		public static Collider2D OverlapCircle(Vector3 point, float radius, int layerMask) => Of<BoxCollider2D>(Scene.All()).FirstOrDefault(c => {
			var (l, b, r, t) = c.Box();
			float dx = point.x - Math.Clamp(point.x, l, r), dy = point.y - Math.Clamp(point.y, b, t);
			return !c.isTrigger && (layerMask >> c.gameObject.layer & 1) != 0 && dx * dx + dy * dy <= radius * radius;
		});

		static bool Overlap(BoxCollider2D a, BoxCollider2D c) {
			var (l, b, r, t) = a.Box();
			var (l2, b2, r2, t2) = c.Box();
			return l < r2 - E && l2 < r - E && b < t2 - E && b2 < t - E;
		}

		internal static void Step() {
			var all = Scene.All();
			var boxes = Of<BoxCollider2D>(all);
			foreach (var body in Of<Rigidbody2D>(all)) {
				float dt = Time.deltaTime;
				body.velocity.y += gravity * body.gravityScale * dt;
				var p = body.transform.position;
				var next = p + new Vector3(body.velocity.x * dt, body.velocity.y * dt);
				var own = body.GetComponent<BoxCollider2D>();
				// Only falling bodies are stopped, on solid tops, in this stub; Unity also blocks
				// sideways and upward motion.
				if (own && !own.isTrigger && body.velocity.y < 0) {
					var (l, bottom, r, _) = own.Box();
					foreach (var c in boxes.Where(c => c != own && !c.isTrigger)) {
						var (l2, _, r2, top) = c.Box();
						if (l < r2 && l2 < r && bottom >= top - E && next.y + bottom - p.y < top) {
							next.y = top - bottom + p.y;
							body.velocity.y = 0;
						}
					}
				}
				body.transform.position = next;
			}
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			foreach (var a in boxes.Where(a => a.GetComponent<Rigidbody2D>()))
				foreach (var c in boxes.Where(c => c != a && Overlap(a, c))) {
					now.Add((a, c));
					now.Add((c, a));
				}
			foreach (var (a, c) in now.Where(x => !touching.Contains(x)).ToList()) Send(a, c, true);
			foreach (var (a, c) in touching.Where(x => !now.Contains(x) && x.Item1 && x.Item2).ToList()) Send(a, c, false);
			touching = now;
		}

		static void Send(Collider2D to, Collider2D other, bool enter) {
			// OnCollisionStay2D and OnCollisionExit2D are never sent in this stub, unlike Unity.
			if (to.isTrigger || other.isTrigger) Scene.Send(to.gameObject, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
			else if (enter) Scene.Send(to.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, collider = other });
		}
	}
}
