using UnityEngine;

/// <summary>
/// Sees the player within sightRange. ZombieController keeps it off for its first five seconds.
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
		playerInSight = Vector3.Distance(transform.position, player.transform.position) <= sightRange;
	}
}
