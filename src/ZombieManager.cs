using UnityEngine;

/// <summary>
/// Found by ZombieController through the object tagged "ZombieManager"; holds the zombie counters
/// and the places of the dead meat that zombies walk to.
/// </summary>
public class ZombieManager : MonoBehaviour
{
	public static int deathCounter;
	public static int activeEnemiesCount;

	public Transform[] deadMeatLocations;

	public Transform GetDeadMeatLocation()
	{
		return deadMeatLocations[Random.Range(0, deadMeatLocations.Length)];
	}
}
