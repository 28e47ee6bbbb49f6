// A plain stand-in for the Unity engine, not the engine: the components that the game's scripts
// use. Bodies move by the forces put on them and nothing else; nothing detects collisions, the host
// passes contacts in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = Engine.scene.FirstOrDefault (o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	// Mass and inertia are 1 and there is no gravity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public Vector2 centerOfMass;
		public bool fixedAngle;
		Vector2 force;
		float torque;

		public void AddForce (Vector2 force) {
			this.force = this.force + force;
		}

		public void AddTorque (float torque) {
			this.torque += torque;
		}

		internal void Step (float deltaTime) {
			velocity = velocity + force * deltaTime;
			angularVelocity = fixedAngle ? 0 : angularVelocity + torque * deltaTime;
			force = Vector2.zero;
			torque = 0;
			transform.position = transform.position + (Vector3)(velocity * deltaTime);
			transform.rotation = transform.rotation * Quaternion.AroundZ (angularVelocity * deltaTime);
		}
	}

	// A box of size around its object's position.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size = new Vector2 (1, 1);
	}

	public class PolygonCollider2D : Collider2D {
	}

	public class HingeJoint2D : Behaviour {
	}

	public class Collision2D {
		public GameObject gameObject;
		public Vector2 relativeVelocity;

		public Collision2D (GameObject other, Vector2 relativeVelocity) {
			gameObject = other;
			this.relativeVelocity = relativeVelocity;
		}
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (GameObject go in Engine.scene)
				foreach (Collider2D c in go.components.OfType<Collider2D> ())
					if (go.activeInHierarchy && c.enabled && (layerMask & 1 << go.layer) != 0) {
						Vector3 p = go.transform.position;
						float dx = Math.Max (Math.Abs (point.x - p.x) - c.size.x / 2, 0);
						float dy = Math.Max (Math.Abs (point.y - p.y) - c.size.y / 2, 0);
						if (dx * dx + dy * dy <= radius * radius)
							return c;
					}
			return null;
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour {
		public static bool pause;
	}
}
