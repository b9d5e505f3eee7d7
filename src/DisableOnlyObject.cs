/*
 * One-shot trigger that deactivates itself the first time the player or the player's car enters,
 * without touching any objective.
 */
using UnityEngine;

public class DisableOnlyObject : MonoBehaviour
{
	bool entered;
	
	// Use this for initialization
	void Start ()
	{
		// Set only here, so a reactivated object keeps entered true and ignores later entries.
		entered = false;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("PlayerCar") || other.CompareTag ("Player")) {
			if (!entered) {
				entered = true;
				gameObject.SetActive (false);
			}
		}
	}
}
