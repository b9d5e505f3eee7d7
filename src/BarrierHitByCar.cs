using UnityEngine; 

public class BarrierHitByCar : MonoBehaviour 
{ 
	// Use this for initialization 

	void Start () 
	{ 
	} 

	private void OnCollisionEnter(Collision other) 
	{ 
		if(other.collider.CompareTag("PlayerCar")) 
		{ 
			// The barrier stays kinematic until the car hits it; the push follows the car's facing
			// and scales with impact speed.
			GetComponent<Rigidbody>().isKinematic = false; 
			GetComponent<Rigidbody>().AddForce(other.gameObject.transform.forward*other.relativeVelocity.magnitude); 
		} 

	} 

	// Update is called once per frame 
	void Update () 
	{ 
	} 

}
