using UnityEngine;

/// <summary>
/// Has no behaviour of its own, and Start is empty.
/// </summary>
public class ClearPlayerInRange : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

		
	}
}
