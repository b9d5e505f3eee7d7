/// <summary>
/// The NavMeshAgent speed of each ZombieController behaviour.
/// </summary>
[System.Serializable]
public class Speeds
{
	public float idle;
	public float walk;
	public float follow;
	public float attack;
	public float shout;
	public float eat;
	public float getHit;
	public float death;
}
