/*
 * When a collider tagged PlayerCar hits this object at more than 5 units per second, fills in the
 * shared Damage and sends TakeDamage to this GameObject.
 */
using UnityEngine;

public class DamageByCar : MonoBehaviour
{
	public Damage damage;
   public SoundManager soundManager;

	void OnCollisionEnter (Collision other)
	{
		if (other.collider.CompareTag("PlayerCar")) {
			// Only the player car's speed counts; a hit at 4 units/s does nothing, whatever this
			// object's own speed.
			if (other.collider.GetComponent<Rigidbody>().velocity.magnitude > 5) {
		damage.sender = other.transform;
		damage.hitPosition = transform.position;
		damage.activeRagdoll = false;
		// DontRequireReceiver means nothing is logged if no component handles TakeDamage. The
		// Damage object is reused and overwritten on every hit.
		transform.SendMessage ("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		}
	}
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
