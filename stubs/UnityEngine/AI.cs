// Stand-in for the Unity engine's navigation (not the engine itself): the agent walks straight
// toward its destination, with no navigation mesh.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 velocity { get; private set; }
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop() => stopped = true;
		public void Resume() => stopped = false;

		/// <summary>Called by the engine each frame: moves the transform at speed, and velocity says how fast it moved.</summary>
		void Update()
		{
			var move = Vector3.zero;
			if (!stopped && destination is Vector3 target && Time.deltaTime > 0)
			{
				var way = target - transform.position;
				float step = Mathf.Min(speed * Time.deltaTime, way.magnitude);
				if (step > 0) move = way * (step / way.magnitude);
				transform.position = transform.position + move;
				move = move * (1 / Time.deltaTime);
			}
			velocity = move;
		}
	}
}
