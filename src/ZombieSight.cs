using UnityEngine;

/// <summary>
/// Sees the player once within sightRange, and never loses sight again, so an alert from
/// ZombieController stays too. ZombieController keeps it off for its first five seconds.
/// </summary>
public class ZombieSight : MonoBehaviour
{
	public GameObject player;
	public float sightRange = 10f;
	public bool playerInSight;

	void Awake()
	{
		if (player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player");
		}
	}

	void Update()
	{
		if (Vector3.Distance(transform.position, player.transform.position) <= sightRange)
		{
			playerInSight = true;
		}
	}
}
