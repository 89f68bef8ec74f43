// Plain stand-in for the Unity engine: colliders, rays and the camera. A collider is a sphere of a
// radius about its transform's position.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest hit on a collider of an active object, skipping a collider that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			System.Numerics.Vector3 d = System.Numerics.Vector3.Normalize(direction.numerics);
			float nearest = maxDistance;
			foreach (Collider collider in Engine.Colliders())
			{
				System.Numerics.Vector3 toCentre = collider.transform.position.numerics - origin.numerics;
				float along = System.Numerics.Vector3.Dot(toCentre, d);
				float missSquared = toCentre.LengthSquared() - along * along;
				float radiusSquared = collider.radius * collider.radius;
				if (toCentre.LengthSquared() <= radiusSquared || along < 0f || missSquared > radiusSquared)
				{
					continue;
				}
				float distance = along - MathF.Sqrt(radiusSquared - missSquared);
				if (distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
					hitInfo.point = Vector3.From(origin.numerics + d * distance);
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>A perspective view with a 60 degree vertical field of view, from its position along its forward.</summary>
	public class Camera : Component
	{
		public static Camera main => Engine.objects.Where(o => o.active && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = MathF.Tan(MathF.PI / 6f);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * tan * aspect, (2f * position.y / Screen.height - 1f) * tan, 1f);
			return new Ray(this.transform.position, this.transform.TransformDirection(local));
		}
	}
}
