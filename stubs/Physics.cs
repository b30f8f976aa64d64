// Stand-in for the game engine (UnityEngine): 2D bodies, boxes and contacts; Engine.Physics moves and meets them.
using System;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;

		/// <summary>A force acts for one step on a mass of 1: velocity grows by force x 0.02.</summary>
		public void AddForce(Vector2 force) => velocity += force * Engine.step;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box of size x the object's scale, centred on its object.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 half => new Vector2(size.x * Math.Abs(transform.localScale.x) / 2, size.y * Math.Abs(transform.localScale.y) / 2);
	}

	public struct ContactPoint2D {
		public Vector2 normal;
	}

	public class Collision2D {
		public readonly GameObject gameObject;
		public readonly Transform transform;
		/// <summary>One contact whose normal points to the receiver.</summary>
		public readonly ContactPoint2D[] contacts;

		public Collision2D(Collider2D other, Vector2 normal) {
			gameObject = other.gameObject;
			transform = other.transform;
			contacts = new[] { new ContactPoint2D { normal = normal } };
		}
	}
}
