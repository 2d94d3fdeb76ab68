// A plain stand-in for the Unity engine: bodies, colliders, contacts and a ray against boxes. There is
// no physics simulation: a body keeps the velocity that code sets, and contacts come from the example.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collision2D(GameObject other)
		{
			gameObject = other;
			collider = other.GetComponent<Collider2D>();
		}

		public GameObject gameObject { get; private set; }

		public Transform transform { get { return gameObject.transform; } }

		public Collider2D collider { get; private set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		// The nearest enabled box of an active object that the ray meets, a box of its size around
		// the object's position.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Vector2 d = direction.normalized;
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (var o in Engine.objects)
			{
				var box = o.GetComponent<BoxCollider2D>();
				if (box == null || !box.enabled || !o.activeInHierarchy)
					continue;
				Vector2 centre = o.transform.position;
				float enter = Enter(origin.x, d.x, centre.x, box.size.x / 2, out float leaveX);
				float enterY = Enter(origin.y, d.y, centre.y, box.size.y / 2, out float leaveY);
				enter = Math.Max(Math.Max(enter, enterY), 0);
				if (enter <= Math.Min(leaveX, leaveY) && enter < nearest)
				{
					nearest = enter;
					hit.collider = box;
					hit.point = origin + d * enter;
				}
			}
			return hit;
		}

		// Where the ray enters and leaves the slab around centre on one axis.
		static float Enter(float from, float step, float centre, float half, out float leave)
		{
			if (Math.Abs(step) < 1e-6f)
			{
				bool inside = Math.Abs(from - centre) <= half;
				leave = inside ? float.MaxValue : -1;
				return inside ? float.MinValue : float.MaxValue;
			}
			float a = (centre - half - from) / step, b = (centre + half - from) / step;
			leave = Math.Max(a, b);
			return Math.Min(a, b);
		}
	}
}
