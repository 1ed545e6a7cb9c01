// Stand-in for Unity's physics and scene components: Rigidbody (mass 1, moved by its velocity and
// gravity in each frame's fixed step), Physics.OverlapSphere, Collider, MeshCollider, MeshRenderer,
// Material, Animator (parameters only) and NavMeshAgent (its destination only; nothing walks).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		Vector3 force;

		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else this.force += mode == ForceMode.Force ? force / mass : force;
		}

		// Pushes away from explosionPosition, lowered by upwardsModifier, fading to nothing at radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			// Distance is measured to the body's position rather than to its collider as in Unity,
			// and a zero radius pushes nothing here, while Unity then applies the full force at
			// any distance.
			if (distance > explosionRadius) return;
			Vector3 direction = (transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0))).normalized;
			AddForce(direction * explosionForce * (1 - distance / explosionRadius), mode);
		}

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force * dt;
				if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public class Collider : Component { }

	public class MeshCollider : Collider
	{
		public bool convex { get; set; }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Only each collider's position is tested against the sphere, not its bounds as in
			// Unity.
			return Host.Active().SelectMany(g => g.components).OfType<Collider>()
				.Where(c => c.Alive && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value) { colors[name] = value; }

		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : new Color(0, 0, 0, 0); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get; set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}
