/// <summary>
/// The zombie behaviours; all but dead share names with Speeds and Sounds fields.
/// </summary>
public enum ZombieState
{
	idle,
	walk,
	follow,
	attack,
	shout,
	eat,
	getHit,
	dead
}
