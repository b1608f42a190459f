// Stand-in for the Unity engine: plain physics. Colliders are boxes in world space, rays find the
// nearest, and a Rigidbody only keeps what forces give it; nothing moves by itself. Not Unity
// itself; see README.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class BoxCollider : Collider { }

	public struct WheelFrictionCurve { }

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, radius = 0.5f, rpm;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass, velocity;

		// Changes the velocity by force / mass over this frame's step.
		public void AddForce(Vector3 force) => velocity = velocity + force * (Time.deltaTime / mass);
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active collider that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			var nearest = float.MaxValue;
			foreach (var c in PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				var low = c.transform.position + c.center - c.size * 0.5f;
				float near = 0, far = float.MaxValue;
				if (Slab(ray.origin.x, ray.direction.x, low.x, low.x + c.size.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, low.y, low.y + c.size.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, low.z, low.z + c.size.z, ref near, ref far)
					&& near < nearest)
				{
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider;
		}

		static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
		{
			if (direction == 0)
				return origin >= low && origin <= high;
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
