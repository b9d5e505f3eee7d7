/*
 * The skip button plays a click, advances the objective counter, then hides its chat object.
 */
using UnityEngine;

public class SkipChat : MonoBehaviour {

	public SoundManager soundManager;
	public ObjectivesManager objectiveManager;

	// Use this for initialization
	void Start ()
	{
	
	}

	public void SkipChatScene()
	{
		soundManager.playButtonSound();
		objectiveManager.UpdateObjectiveCounter();
		gameObject.SetActive(false);
	}
}
