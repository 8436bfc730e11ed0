// Stand-in for the engine's colliders, rigidbody and animation, with no physics engine: the host
// delivers contacts; a wheel's ground is the plane y = 0; a character controller touches what lies
// within its radius; forces are summed where the host can read them.
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius, suspensionDistance;

		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y <= radius + suspensionDistance;
		}
	}

	public class CharacterController : Collider
	{
		public float radius;

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			foreach (GameObject other in Engine.objects.ToList())
			{
				Collider c = other.GetComponent<Collider>();
				if (other != gameObject && c != null && c.enabled && other.activeInHierarchy && Num.Vector3.Distance(other.transform.position, transform.position) <= radius)
					gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		// Each point's summed force, for the host.
		public readonly Dictionary<Vector3, Vector3> forces = new Dictionary<Vector3, Vector3>();

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			forces[position] = forces.GetValueOrDefault(position) + force;
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animationName)
		{
			playing = animationName;
		}
	}
}
