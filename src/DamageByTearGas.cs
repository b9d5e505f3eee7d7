/*
 * Tear-gas cloud that runs on timed Invoke calls from Start: small smoke at 1 s, radius growth
 * from 6 s, big smoke at 10 s, small smoke off at 15 s, and big smoke off plus self-destroy at
 * lifeTime. While an object tagged sendDamageTag stays inside the sphere trigger, it receives
 * TakeDamage at most once every 2 s.
 */
using UnityEngine;

public class DamageByTearGas : MonoBehaviour
{
	public string sendDamageTag;
	public Damage damageBytearGas;
	public float radiusMaxLimit;
	public GameObject smallSmoke;
	public GameObject bigSmoke;
	public float lifeTime;
   
	/// <summary>
	/// One flag shared by every collider, so a hit on any target blocks damage to all targets for
	/// the next 2 s.
	/// </summary>
	bool triggerEnterd;
	bool radiusExpandEnabled;
	SphereCollider radius;

   
	void Awake ()
	{
		radius = GetComponent <SphereCollider> ();
	}
	
	void Start ()
	{
		Invoke ("EnableSmallSmoke", 1);
		Invoke ("EnableRadiusExpension", 6);
		Invoke ("DisableSmallSmoke", 15);
		Invoke ("EnableBigSmoke", 10);
		Invoke ("DisableBigSmoke", lifeTime);
		// A lifeTime shorter than 15 s destroys the cloud before the later smoke changes run.
		Invoke ("DisableDamage", lifeTime);
	}
	
	void Update ()
	{
		if (radiusExpandEnabled) {
			if (radius.radius >= radiusMaxLimit) {
				radiusExpandEnabled = false;
			}
			// Each frame closes 0.2·deltaTime of the gap to radiusMaxLimit, about 1/300 of it per
			// frame at 60 fps, so the radius approaches the limit gradually.
			radius.radius = Mathf.Lerp (radius.radius, radiusMaxLimit, 0.2f * Time.deltaTime);
		}
	}
	
	void OnTriggerStay (Collider other)

	{
		if (other.CompareTag (sendDamageTag) && !triggerEnterd) {
			triggerEnterd = true;
			other.transform.SendMessage ("TakeDamage", damageBytearGas, SendMessageOptions.DontRequireReceiver);
			Debug.Log ("DamageSent");
			// Clears the flag after 2 s of scaled time, allowing the next damage tick.
			Invoke ("ResetTriggerEntered", 2);
		}
		
	}
	
	void ResetTriggerEntered ()
	{
		triggerEnterd = false;
	}
	
	void AddForce ()
	{
		GetComponent<Rigidbody> ().AddForce (transform.forward * 500);
	}

	void EnableSmallSmoke ()
	{
		smallSmoke.SetActive (true);
	}

	void DisableSmallSmoke ()
	{
		smallSmoke.SetActive (false);
	}
	
	void EnableBigSmoke ()
	{
		bigSmoke.SetActive (true);
	}
	
	void DisableBigSmoke ()
	{
		bigSmoke.SetActive (false);
	}
	
	void EnableRadiusExpension ()
	{
		radiusExpandEnabled = true;
	}
	
	void DisableDamage ()
	{
		// The collider is turned off first because Destroy only takes effect later in the frame.
		GetComponent<SphereCollider> ().enabled = false;
		Destroy (gameObject);
	}
}
