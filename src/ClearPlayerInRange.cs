using UnityEngine;

public class ClearPlayerInRange : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GameConstants.inRange = false;
	}
}
