/*
 * Fails the level, with failure text 2, while the player or companion stands in this trigger once
 * GameConstants.blast is on.
 */
using UnityEngine;

public class InBlastRange : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GameConstants.inRange = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") || other.CompareTag ("CompanionAI"))
		{
			GameConstants.inRange = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Player") || other.CompareTag ("CompanionAI"))
		{
			// Both tags share one flag, so either one leaving clears it even if the other is still
			// inside.
			GameConstants.inRange = false;
		}
	}

	void Update () 
	{
	
		if(GameConstants.inRange && GameConstants.blast)
		{
			GameConstants.levelFailedTextNo = 2;
			ObjectivesManager.levelFailed = true;
		}
	}
}
