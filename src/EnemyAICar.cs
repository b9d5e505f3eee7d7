/*
 * Enemy car that follows a SWS spline while its tyre objects spin around their x axis at rotatator
 * degrees per second. The first qualifying hit from the player car adds one to
 * ObjectivesManager.objectiveCounter, pauses the spline motion, stops the tyres, plays the skid
 * clip and shows the explosion object.
 */
using UnityEngine;
using SWS;

public class EnemyAICar : MonoBehaviour
{
   
	splineMove move;
	public GameObject[] tyres;
	public GameObject expolision;
	bool isplayer;
	bool trigger;
	public AudioClip skid;
	public AudioClip hit;
	AudioSource audio;
	public bool hitByPlayer;
	public float rotatator = 100;
	bool collided;
	void Awake ()
	{
		move = GetComponent <splineMove> ();
		audio = GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start ()
	{
		collided = false;
	}
   
	void OnCollisionEnter (Collision other)
	{
		// All four conditions must hold: a PlayerCar collider, hitByPlayer set, this object tagged
		// EnemyAICar, and no earlier qualifying hit. collided keeps the counter from rising twice.
		if (other.collider.CompareTag ("PlayerCar") && hitByPlayer && gameObject.CompareTag ("EnemyAICar") && !collided) {
			collided = true;
			ObjectivesManager.objectiveCounter++;
			move.Pause (0);
			// A zero rate stops the tyre spin in FixedUpdate.
			rotatator = 0;
			audio.PlayOneShot (skid);
			expolision.SetActive (true);
		}
	}
	void FixedUpdate ()
	{
		if (!isplayer) {
			for (int i = 0; i < tyres.Length; i++) {
				// At 100 degrees per second with a 0.02 s fixed step, each tyre turns 2 degrees
				// per step.
				tyres [i].transform.Rotate (rotatator * Time.deltaTime, 0, 0);
			}
		}
	}
}
