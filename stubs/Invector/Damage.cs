// Stand-in for the Invector character add-on (not the add-on itself): the damage a hit carries.
using UnityEngine;

[System.Serializable]
public class Damage
{
	public float value;
	public Transform sender;
	public Vector3 hitPosition;
	public bool activeRagdoll;
}
