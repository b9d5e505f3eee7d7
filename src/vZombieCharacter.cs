using Invector;

/// <summary>
/// The zombie's Invector character, the base of ZombieController. Health starts at maxHealth on
/// enable, since ZombieController's own Awake and Start hide any here.
/// </summary>
public class vZombieCharacter : vCharacter
{
	void OnEnable()
	{
		currentHealth = maxHealth;
	}

	/// <summary>
	/// Lowers health as any character does; a zombie still alive after the hit reacts to it.
	/// </summary>
	public override void TakeDamage(Damage damage)
	{
		if (isDead)
		{
			return;
		}
		base.TakeDamage(damage);
		if (!isDead)
		{
			GetComponent<ZombieController>().GetHit(damage.hitPosition);
		}
	}
}
