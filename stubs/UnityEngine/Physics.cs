// Stand-in for the Unity engine's physics: colliders tested as world-space boxes, raycasts,
// trigger enter, mouse down through the cameras, and rigidbodies falling under gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
		/// <summary>
		/// The box ignores scale and stays axis-aligned under rotation, while Unity's colliders
		/// scale and turn with the transform.
		/// </summary>
		internal Vector3 Min { get { return transform.position + transform.rotation * Center - HalfSize; } }
		internal Vector3 Max { get { return transform.position + transform.rotation * Center + HalfSize; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 Center { get { return center; } }
		internal override Vector3 HalfSize { get { return size / 2f; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 Center { get { return center; } }
		/// <summary>
		/// A sphere is tested as the box around it, unlike Unity, which tests the true sphere.
		/// </summary>
		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.Normalized(); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Rigidbody : Component
	{
		internal Vector3 velocity;

		public bool isKinematic;

		/// <summary>
		/// The force goes straight into velocity, with no mass and no time step, unlike Unity's
		/// default force mode.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		/// <summary>The nearest active collider the ray enters; one around the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = new RaycastHit();
			Vector3 unit = direction.Normalized();
			foreach (Collider collider in Active<Collider>())
			{
				float distance = Enter(collider, origin, unit);
				if (distance >= 0f && distance <= maxDistance && (hit.collider == null || distance < hit.distance))
					hit = new RaycastHit { collider = collider, distance = distance, point = origin + unit * distance };
			}
			return hit.collider != null;
		}

		static float Enter(Collider collider, Vector3 origin, Vector3 direction)
		{
			Vector3 min = collider.Min, max = collider.Max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				if (direction[axis] == 0f)
				{
					if (origin[axis] < min[axis] || origin[axis] > max[axis]) return -1f;
					continue;
				}
				float a = (min[axis] - origin[axis]) / direction[axis], b = (max[axis] - origin[axis]) / direction[axis];
				near = System.Math.Max(near, System.Math.Min(a, b));
				far = System.Math.Min(far, System.Math.Max(a, b));
			}
			return near <= far ? near : -1f;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
			for (int axis = 0; axis < 3; axis++)
				if (aMax[axis] < bMin[axis] || bMax[axis] < aMin[axis]) return false;
			return true;
		}

		internal static T[] Active<T>() { return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		internal static void Reset() { touching.Clear(); }

		internal static void MouseDown()
		{
			RaycastHit nearest = new RaycastHit();
			foreach (Camera camera in Camera.allCameras)
			{
				RaycastHit hit;
				if (Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit) && (nearest.collider == null || hit.distance < nearest.distance)) nearest = hit;
			}
			if (nearest.collider != null) nearest.collider.gameObject.Broadcast("OnMouseDown");
		}

		internal static void Step()
		{
			foreach (Rigidbody body in Active<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.velocity = body.velocity + new Vector3(0f, -9.81f, 0f) * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			var now = new HashSet<(Collider, Collider)>();
			Collider[] colliders = Active<Collider>();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
				foreach (Collider other in colliders.Where(c => c.gameObject != trigger.gameObject && Overlap(trigger, c)))
				{
					now.Add((trigger, other));
					// Only the trigger's object is told here, and no Rigidbody is needed; Unity
					// also tells the other object and needs a Rigidbody.
					if (!touching.Contains((trigger, other))) trigger.gameObject.Broadcast("OnTriggerEnter", other);
				}
			touching = now;
		}
	}
}
