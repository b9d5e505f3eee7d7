// Stand-in for the Unity engine (not the engine itself): colliders and rigid bodies hold their
// values and take forces, but nothing is simulated; the host delivers triggers and collisions with
// SendMessage.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public readonly Collider collider;
		public readonly Vector3 relativeVelocity;

		public Collision(Collider collider, Vector3 relativeVelocity)
		{
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
		}

		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	/// <summary>A force changes the velocity at once, as an impulse on the mass; a kinematic body takes none.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity = velocity + force * (1 / mass);
		}

		public void AddTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity = angularVelocity + torque * (1 / mass);
		}

		/// <summary>Pushes away from the explosion, lifted by upwardsModifier and fading to nothing at radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			var away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (away.magnitude == 0 || distance > explosionRadius) return;
			AddForce(away * (explosionForce * (1 - distance / explosionRadius) / away.magnitude));
		}
	}

	public static class Physics
	{
		/// <summary>The enabled colliders of active objects whose position lies within the sphere.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return EngineHost.objects.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}
	}
}
