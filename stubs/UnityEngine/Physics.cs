// Stand-in for the engine's physics, plain: a Rigidbody moves by its velocity each fixed step and a
// BoxCollider (centre and size) is what it can run into; the host sends OnCollisionEnter.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}
}
