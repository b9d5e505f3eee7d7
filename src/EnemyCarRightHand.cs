/*
 * Spins the car's tyres each physics step until the first contact with the player car. That
 * contact pauses every spline mover, plays the skid sound, zeroes the spin rate, shows the
 * explosion object and disables this script. The static GameConstants.enemyCarHit flag, reset in
 * Start, lets only one car count the hit toward the objective counter.
 */
using UnityEngine;

public class EnemyCarRightHand : MonoBehaviour 
{

	public SWS.splineMove[] moves;
	private SWS.navMove move;
	public GameObject[] tyres;
	public GameObject expolision;
	private bool isplayer;
	public float rotatator = 100;
	private bool trigger;
	public AudioClip skid;
	public AudioClip hit;
	private AudioSource audio;
	public bool hitByPlayer;
	private bool collided;

	private bool isRobertCar;


	void Awake()
	{
		move = GetComponent<SWS.navMove>();
		audio = GetComponent<AudioSource>();

	}

	// Use this for initialization
	void Start () 
	{
		GameConstants.enemyCarHit = false;
	}

	void OnCollisionEnter(Collision other)
	{
		// The collided flag keeps this car from counting a second contact, and the shared static
		// flag keeps a second enemy car from counting one.
		if(other.collider.CompareTag("PlayerCar") && gameObject.CompareTag ("EnemyAICar") && !collided && !GameConstants.enemyCarHit)
		{
			GameConstants.enemyCarHit = true;
			collided = true;
			ObjectivesManager.objectiveCounter++;
			for(int i = 0; i<moves.Length; i++)
			{
				moves[i].Pause();
			}

			audio.PlayOneShot(skid);
			rotatator = 0;
			expolision.SetActive(true);

			this.enabled = false;
		}

	}

	void FixedUpdate () 
	{
		if(!isplayer)
		{
			for(int i = 0; i<tyres.Length; i++)
			{
				// Time.deltaTime inside FixedUpdate gives the fixed step, so at 100 and a 0.02 s
				// step each tyre turns 2 degrees about its local x axis per step.
				tyres[i].transform.Rotate (rotatator * Time.deltaTime, 0, 0);
			}
		}
	}
}
