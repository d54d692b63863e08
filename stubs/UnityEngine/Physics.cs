// Stand-in for Unity's physics: colliders hold their shape, Raycast (on the layers its mask names, nearest first, at the ray's entry into the bounds) and trigger contacts test collider bounds, controllers and bodies move by what the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		public Vector3 ClosestPointOnBounds(Vector3 p) => bounds.ClosestPoint(p);
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			// Hits are tested against the axis-aligned bounds, not the collider's true shape, and
			// the hit's normal stays zero; Unity hits the shape itself and fills in the surface
			// normal.
			if (!enabled || !bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
			hit = new RaycastHit { m_collider = this, point = ray.GetPoint(d), distance = d };
			return true;
		}
	}
	public class PhysicMaterial : Object { }
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size));
	}
	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), transform.lossyScale * radius * 2f);
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, new Vector3(radius * 2f, height, radius * 2f)));
	}
	public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public class CharacterController : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f, skinWidth = 0.08f;
		public bool detectCollisions = true;
		public Vector3 velocity { get; private set; }
		/// <summary>
		/// Always true in this stub, unlike Unity, which reports whether the last Move touched
		/// ground.
		/// </summary>
		public bool isGrounded => true;
		public CollisionFlags collisionFlags { get; private set; }
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, new Vector3(radius * 2f, height, radius * 2f)));
		/// <summary>
		/// Moves by the whole motion without stopping at colliders and always returns None; Unity
		/// slides along what it hits and returns the sides it touched.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			return collisionFlags = CollisionFlags.None;
		}
		/// <summary>
		/// Adds no gravity and always returns true; Unity's SimpleMove applies gravity and returns
		/// whether the controller is grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
	}
	public class ControllerColliderHit
	{
		public CharacterController controller; public Collider collider; public Vector3 point, normal, moveDirection; public float moveLength;
		public GameObject gameObject => collider?.gameObject;
		public Transform transform => collider?.transform;
	}

	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool useGravity = true, isKinematic, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += f / mass * Time.deltaTime; break;
				case ForceMode.Acceleration: velocity += f * Time.deltaTime; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}
		public void MovePosition(Vector3 p) => transform.position = p;
		public void MoveRotation(Quaternion q) => transform.rotation = q;
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
	}

	public struct RaycastHit
	{
		internal Collider m_collider;
		public Vector3 point, normal;
		public float distance;
		public Collider collider => m_collider;
		public Transform transform => m_collider?.transform;
		public Rigidbody rigidbody => m_collider?.attachedRigidbody;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 4;
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var r = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out var h, maxDistance)) r.Add(h);
			r.Sort((a, b) => a.distance.CompareTo(b.distance));
			return r.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var all = RaycastAll(ray, maxDistance, layerMask);
			hit = all.Length > 0 ? all[0] : default;
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => RaycastAll(ray, maxDistance, layerMask).Length > 0;
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(new Ray(origin, direction), maxDistance, layerMask);
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			var r = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius) r.Add(c);
			return r.ToArray();
		}
		/// <summary>
		/// Records nothing, so the pair still meets in StepTriggers; in Unity the two no longer
		/// collide.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }

		// Trigger contacts, as the physics engine reports them: a trigger collider and another collider whose bounds meet,
		// one of them on a body (Rigidbody or CharacterController), get OnTriggerEnter/OnTriggerExit on both objects.
		static readonly HashSet<(Collider, Collider)> s_contacts = new HashSet<(Collider, Collider)>();
		static bool Live(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;
		static bool Body(Collider c) => c is CharacterController || c.attachedRigidbody != null;
		internal static void Reset() => s_contacts.Clear();
		internal static void StepTriggers()
		{
			var all = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) if (c.enabled) all.Add(c);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(Body(a) || Body(b)) || a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (a.bounds.Intersects(b.bounds)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			foreach (var p in now)
				if (s_contacts.Add(p)) { p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2, SendMessageOptions.DontRequireReceiver); if (Live(p.Item1) && Live(p.Item2)) p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1, SendMessageOptions.DontRequireReceiver); }
			foreach (var p in new List<(Collider, Collider)>(s_contacts))
			{
				if (now.Contains(p)) continue;
				s_contacts.Remove(p);
				if (!Live(p.Item1) || !Live(p.Item2)) continue;
				p.Item1.gameObject.SendMessage("OnTriggerExit", p.Item2, SendMessageOptions.DontRequireReceiver);
				p.Item2.gameObject.SendMessage("OnTriggerExit", p.Item1, SendMessageOptions.DontRequireReceiver);
			}
		}
		public static void IgnoreLayerCollision(int a, int b, bool ignore = true) { }
	}

	public static class GeometryUtility
	{
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			var t = camera.transform; var f = t.forward;
			// Only the near and far planes are built, so TestPlanesAABB culls by depth alone;
			// Unity returns six planes, including the four sides of the view.
			return new[] { new Plane(f, t.position + f * camera.nearClipPlane), new Plane(-f, t.position + f * camera.farClipPlane) };
		}
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (var p in planes)
			{
				var e = bounds.extents;
				float r = e.x * Mathf.Abs(p.normal.x) + e.y * Mathf.Abs(p.normal.y) + e.z * Mathf.Abs(p.normal.z);
				if (p.GetDistanceToPoint(bounds.center) < -r) return false;
			}
			return true;
		}
	}
}
