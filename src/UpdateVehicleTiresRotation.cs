using UnityEngine;

public class UpdateVehicleTiresRotation : MonoBehaviour {

	public TireRotation[] tires;
	
	// Update is called once per frame
	void Update () {
	
		for (int i = 0; i < tires.Length; i++)
		{
			// Tire spin follows the agent's speed; a stopped agent gives 0.
			tires[i].speedMultiplyer = GetComponent<UnityEngine.AI.NavMeshAgent>().velocity.magnitude;
		}
	}
}
