using UnityEngine;

/// <summary>
/// The clip of each ZombieController behaviour.
/// </summary>
[System.Serializable]
public class Sounds
{
	public AudioClip idle;
	public AudioClip walk;
	public AudioClip follow;
	public AudioClip attack;
	public AudioClip shout;
	public AudioClip eat;
	public AudioClip getHit;
	public AudioClip death;
}
