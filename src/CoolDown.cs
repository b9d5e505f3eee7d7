/*
 * Trigger zone that shows a cooldown panel while the player or the player's car is inside, and
 * hides it on exit. When the panel's slider reaches 0.95, the zone deactivates itself.
 */
using UnityEngine;

public class CoolDown : MonoBehaviour
{
	/// <summary>
	/// Guards the SetActive calls so they run once per entry and once per exit, not on every
	/// physics step.
	/// </summary>
	bool coolDownStarted;
	public GameObject coolDown;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnTriggerStay (Collider other)
	{
		if (other.CompareTag ("Player") || other.CompareTag ("PlayerCar")) {
			if (!coolDownStarted) {
				coolDownStarted = true;
				coolDown.SetActive (true);
			}
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag ("Player") || other.CompareTag ("PlayerCar")) {
			if (coolDownStarted) {
				coolDownStarted = false;
				// Hiding the panel resets its progress, because CoolDownSlider sets the value back
				// to 0 when it is enabled again.
				coolDown.SetActive (false);
			}
		}
	}
	
	void FixedUpdate ()
	{
		// The coolDown object must carry a CoolDownSlider, or this lookup fails on every step.
		if (coolDown.GetComponent <CoolDownSlider> ().coolDownSlider.value >= 0.95f) {
			gameObject.SetActive (false);
		}
	}
}
