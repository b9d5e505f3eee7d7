/*
 * Acts as the sound hub. Button clicks and death sounds play as one-shots on two separate
 * AudioSources. Gameplay, level-complete and level-failed sounds are toggled by activating or
 * deactivating their GameObjects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Death sounds play here, apart from the button clicks that use common1.
	/// </summary>
	public AudioSource common;
	public AudioSource common1;

	public GameObject gameSound;
	public GameObject levelCompleteSound;
	public GameObject levelFailedSound;

	public AudioClip deathSound;
	public AudioClip buttonClick;

	// Use this for initialization

	void Start () {
		
	}

	public void playButtonSound()
	{
		common1.PlayOneShot(buttonClick);
	}

	//For Level Failed
	public void PlayLevelFailedSound()
	{
		levelFailedSound.SetActive(true);
	}

	/// <summary>
	/// Stopping is done only by deactivating the object, not through an AudioSource call.
	/// </summary>
	public void StopLevelFailedSound()
	{
		levelFailedSound.SetActive(false);
	}


	//For Level Complete
	public void PlayLevelCompleteSound()
	{
		levelCompleteSound.SetActive(true);
	}

	public void StopLevelCompleteSound()
	{
		levelCompleteSound.SetActive(false);
	}


	//For GamePlay
	public void PlayGamePlaySound()
	{
		gameSound.SetActive(true);
	}

	public void StopGamePlaySound()
	{
		gameSound.SetActive(false);
	}


	//For Victims
	public void PlayDeathSound()
	{
		common.PlayOneShot(deathSound);
	}



}
