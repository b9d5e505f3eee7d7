// Stand-in for the SWS path-movement add-on (not the add-on itself): only the members that the
// game's scripts use.
using UnityEngine;

namespace SWS
{
	/// <summary>Moves its transform from waypoint to waypoint at speed, from Start until Stop.</summary>
	public class splineMove : MonoBehaviour
	{
		public Vector3[] waypoints = new Vector3[0];
		public float speed = 5;
		int next;
		bool stopped;
		float pausedUntil;

		void Update()
		{
			if (stopped || Time.time < pausedUntil || next >= waypoints.Length) return;
			var way = waypoints[next] - transform.position;
			float step = speed * Time.deltaTime;
			if (step >= way.magnitude)
			{
				transform.position = waypoints[next++];
				return;
			}
			transform.position = transform.position + way * (step / way.magnitude);
		}

		public void Stop() => stopped = true;

		/// <summary>Pauses for the given seconds; 0 pauses until further notice.</summary>
		public void Pause(float seconds = 0)
		{
			pausedUntil = seconds > 0 ? Time.time + seconds : float.PositiveInfinity;
		}
	}

	public class navMove : MonoBehaviour
	{
	}
}
