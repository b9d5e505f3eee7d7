// Stand-in for the Invector character add-on (not the add-on itself): only the members that the
// game's scripts use.
using UnityEngine;
using UnityEngine.UI;

namespace Invector
{
	public class vCharacter : MonoBehaviour
	{
		public bool isDead;
		public float currentHealth, maxHealth = 100, healthRecoveryDelay, currentHealthRecoveryDelay;
		public float currentStamina, maxStamina = 100;

		/// <summary>Lowers currentHealth by the damage; at 0 the character is dead.</summary>
		public virtual void TakeDamage(Damage damage)
		{
			currentHealth -= damage.value;
			if (currentHealth <= 0) isDead = true;
		}
	}

	/// <summary>A health bar: its slider shows the health left, from 1 for maxHealth down to 0.</summary>
	public class v_SpriteHealth : MonoBehaviour
	{
		public Slider healthSlider;
		public float maxHealth = 100;

		public void Damage(float value)
		{
			healthSlider.value -= value / maxHealth;
		}
	}
}
