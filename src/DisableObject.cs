/*
 * One-shot trigger: the first time the player or the player's car enters, it advances the
 * objective counter through ObjectivesManager and deactivates itself.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour
{
	public ObjectivesManager objectiveManager;
	bool entered;
	// Use this for initialization
	void Start ()
	{
		// Start runs only once per object, so reactivating it later leaves entered true and it
		// will not fire again.
		entered = false;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("PlayerCar") || other.CompareTag ("Player")) {
			// Guards against two colliders entering on the same physics step.
			if (!entered) {
				entered = true;
				objectiveManager.UpdateObjectiveCounter ();
				gameObject.SetActive (false);
			}
		}
	}
}
