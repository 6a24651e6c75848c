// Stand-in for the Unity engine's components and physics queries that the scripts use: a collider is a
// sphere around its object, a NavMeshAgent walks straight on the ground, and sound and animation only
// keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public void WakeUp()
		{
		}
	}

	public class Renderer : Component
	{
		public bool isVisible;
	}

	public class Animator : Behaviour
	{
		public bool applyRootMotion;
		Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			ints[name] = value;
		}

		public int GetInteger(string name)
		{
			return ints.TryGetValue(name, out int value) ? value : 0;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		const float speed = 3.5f;
		bool walking;
		Vector3 target;

		public Vector3 destination
		{
			get { return target; }
			set
			{
				target = value;
				walking = true;
			}
		}

		public void Stop()
		{
			walking = false;
		}

		internal void move()
		{
			if(walking)
			{
				Vector3 ground = new Vector3(target.x, transform.position.y, target.z);
				transform.position = Vector3.MoveTowards(transform.position, ground, speed * Time.deltaTime);
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float nearest = maxDistance;
			foreach(Collider collider in Engine.Active<Collider>())
			{
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, dir);
				float miss = toCentre.magnitude * toCentre.magnitude - along * along;
				float r2 = collider.radius * collider.radius;
				if((layerMask.value & 1 << collider.gameObject.layer) == 0 || toCentre.magnitude <= collider.radius || along < 0 || miss > r2)
				{
					continue;
				}
				float distance = along - (float)System.Math.Sqrt(r2 - miss);
				if(distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
