/*
 * Breakable door built on vCharacter health. Each TakeDamage subtracts health, plays the hit
 * sound, updates the child health sprite and checks health. At zero or below, the door's Rigidbody
 * becomes non-kinematic and the door is pushed along its right axis in slow motion at timeScale
 * 0.4. The crash sound follows, and MakeKinematic then restores normal time, advances the
 * objective counter, freezes the door and loops the siren.
 */
using UnityEngine;
using Invector;

public class DoorDamageController : vCharacter
{
	[HideInInspector]
	public v_SpriteHealth healthSlider;
	[HideInInspector]
	public AudioSource audioSource;
	public ObjectivesManager objectiveManager;
	public float slamForce = 20;
	public AudioClip[] doorSounds;
	public int doorHitSoundIndex;
	public int doorCrashSoundIndex = 1;
	public int sirenSoundIndex = 2;
	public bool updateObjective;
	/// <summary>
	/// Prevents a second slam if CheckHealth runs again after death.
	/// </summary>
	bool doorSlamed;
   
	void Start ()
	{
		isDead = false;
		currentHealth = maxHealth;
		currentHealthRecoveryDelay = healthRecoveryDelay;
		currentStamina = maxStamina;
		healthSlider = GetComponentInChildren <v_SpriteHealth> ();
		audioSource = GetComponent<AudioSource> ();
	}
   
	public override void TakeDamage (Damage damage)
	{
		// Hits after death are ignored entirely, including their sound.
		if (isDead) {
			return;
		}
		currentHealth -= damage.value;
		
		PlayDoorSound (doorHitSoundIndex);
	
		// The child health sprite is optional; when it is absent, the damage is still applied.
		if (healthSlider != null) {
			healthSlider.Damage (damage.value);
		}
		CheckHealth ();
	}
	
	void SlamDoor ()
	{
		Debug.Log ("SlamDoor");
		// Slow motion stays on until MakeKinematic sets timeScale back to 1.
		Time.timeScale = 0.4f;
		doorSlamed = true;
		GetComponent<Rigidbody> ().AddForce (transform.right * slamForce);
		// Invoke delays use scaled time, so at 0.4 the crash comes about 0.83 s later in real time
		// and the freeze about 5 s later.
		Invoke ("PlayDoorCrashSound", 0.33f);
		Invoke ("MakeKinematic", 2.00f);
	}
	
	void PlayDoorCrashSound ()
	{
		PlayDoorSound (doorCrashSoundIndex);
	}
	
	void PlayDoorSound (int soundTypeIndex)
	{
		// With the default indices 0, 1 and 2, doorSounds needs at least three clips.
		audioSource.clip = doorSounds [soundTypeIndex];
		audioSource.Play ();
	}
	
	public void CheckHealth ()
	{
		Debug.Log ("Check health");
		// Setting isDead here makes the death branch run once, even if later hits arrive.
		if (currentHealth <= 0 && !isDead) {
			isDead = true;
			GetComponent<Rigidbody> ().isKinematic = false;
			if (!doorSlamed) {
				SlamDoor ();
			}
		}
	}
	
	void MakeKinematic ()
	{
		Debug.Log ("MakeKinematic");
		Time.timeScale = 1f;
		objectiveManager.UpdateObjectiveCounter ();
		GetComponent<Rigidbody> ().isKinematic = true;
		audioSource.pitch = 1;
		audioSource.loop = true;
		PlayDoorSound (sirenSoundIndex);
	}
	
	void StopSirenSound ()
	{
		audioSource.Stop ();
	}
}
