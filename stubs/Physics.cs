// Stand-in for the Unity engine: colliders, ray casts and overlap tests on live colliders, and
// layers. Each collider gives its signed distance; a ray marches along it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		// Signed distance from a world point to the surface, negative inside.
		internal abstract float Distance(Vector3 point);

		internal Vector3 Scale()
		{
			Vector3 s = transform.localScale;
			for (Transform p = transform.parent; p != null; p = p.parent)
				s = Vector3.Scale(s, p.localScale);
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}

		internal float WorldRadius(float radius)
		{
			Vector3 s = Scale();
			return radius * Math.Max(s.x, Math.Max(s.y, s.z));
		}

		internal static IEnumerable<Collider> Live(int layerMask)
		{
			foreach (GameObject o in Host.objects.ToArray())
				if (!o.Gone && (layerMask & (1 << o.layer)) != 0)
					foreach (Component c in o.components)
						if (c is Collider collider)
							yield return collider;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Distance(Vector3 point) => Vector3.Distance(point, transform.position) - WorldRadius(radius);
	}

	// An upright capsule through the object's position.
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;

		internal override float Distance(Vector3 point)
		{
			float r = WorldRadius(radius), half = Math.Max(0, WorldRadius(height) / 2 - r);
			Vector3 center = transform.position, axis = transform.up;
			float along = Math.Clamp(Vector3.Dot(point - center, axis), -half, half);
			return Vector3.Distance(point, center + axis * along) - r;
		}
	}

	public class CharacterController : CapsuleCollider
	{
		/// <summary>
		/// Moves by the full motion with no collision or sliding and returns nothing, unlike
		/// Unity's Move, which stops at colliders and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion) => transform.position = transform.position + motion;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override float Distance(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			Vector3 half = Vector3.Scale(size, Scale()) / 2;
			Vector3 q = new Vector3(Math.Abs(local.x) - half.x, Math.Abs(local.y) - half.y, Math.Abs(local.z) - half.z);
			return Vector3.Max(q, Vector3.zero).magnitude + Math.Min(Math.Max(q.x, Math.Max(q.y, q.z)), 0);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The default mask here is -1, so colliders on the Ignore Raycast layer are hit too;
		/// Unity's default mask leaves that layer out.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
			Raycast(origin, direction, out hitInfo, maxDistance, -1);

		// The nearest hit; a collider that holds the ray's start is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			direction = direction.normalized;
			foreach (Collider c in Collider.Live(layerMask))
			{
				if (c.Distance(origin) <= 0)
					continue;
				float travelled = 0;
				for (int i = 0; i < 200 && travelled <= Math.Min(maxDistance, hitInfo.distance); i++)
				{
					float d = c.Distance(origin + direction * travelled);
					if (d < 1e-4f)
					{
						hitInfo = new RaycastHit { point = origin + direction * travelled, distance = travelled, collider = c };
						break;
					}
					travelled += d;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
			new List<Collider>(Collider.Live(layerMask)).FindAll(c => c.Distance(position) <= radius).ToArray();
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Scenario", "Ufo" };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
	}
}
