/*
 * On its first hit from a PlayerCar, this car drops its spline mover and becomes a Rigidbody wreck
 * that is pushed, lifted and spun while a skid plays. Then the game slows to 0.6 time scale and
 * the objective counter rises.
 */
using UnityEngine;

public class VictorCarHitByPlayer : MonoBehaviour {
	
	bool collided;
	public float rotatator = 100f;
	SWS.splineMove move;
	public int forwardForce = 40;
	public int upForce = 80;
	public int forwardTorque = 80;
	public int mass = 50;
	public GameObject[] tyres;
	public GameObject expolision;
	bool isplayer;
	bool trigger;
	public AudioClip skid;
	public AudioClip hit;
	AudioSource audio;

	public bool hitByPlayer;

	void Awake()
	{
		move = GetComponent<SWS.splineMove>();
		audio = GetComponent<AudioSource>();
	}

	void Start ()
	{
		collided = false;
	}


	void OnCollisionEnter(Collision other)
	{
		if (other.collider.CompareTag("PlayerCar") && collided == false)
		{	
			// The latch keeps later bumps from adding another Rigidbody or counting the objective
			// twice.
			collided = true;	
			GetComponent<SWS.splineMove>().Stop();
			Destroy(GetComponent<SWS.splineMove>());
			gameObject.AddComponent<Rigidbody>();
			// The push scales with impact speed: a relative speed of 10 times 40 gives 400 along
			// the player car's forward.
			GetComponent<Rigidbody>().AddForce(other.relativeVelocity.magnitude*forwardForce*other.transform.forward);
			GetComponent<Rigidbody>().AddForce(transform.up * upForce);
			GetComponent<Rigidbody>().AddTorque(transform.forward * forwardTorque);
			// Tyres spin at rotatator degrees per second in FixedUpdate, so zero stops them.
			rotatator = 0;
			audio.PlayOneShot(skid);
			Invoke("ObjectiveUpdater",1);
			Invoke("StopTime",0.25f);
		}
	}

	void StopTime()
	{
		Time.timeScale = 0.6f;
	}

	void ObjectiveUpdater()
	{
		ObjectivesManager.objectiveCounter++;
		GetComponent<Rigidbody>().mass = mass;
		rotatator = 0;
	}



	void FixedUpdate()
	{
		if (!isplayer)
		{
			for (int i = 0; i < tyres.Length; i++)
			{
				tyres[i].transform.Rotate(rotatator * Time.deltaTime, 0, 0);
			}
		}
	}
}
