/*
 * Sets the playback speed of one named clip on the attached Animation once the object starts.
 */
using UnityEngine; 

public class BarAnimation : MonoBehaviour 
{ 
	private Animation anim; 

	public float animSpeed = 1.0f; 

	public string animationName = string.Empty; 

	// Use this for initialization 

	void Start () 
	{ 
		anim = GetComponent<Animation>(); 
		anim[animationName].speed = animSpeed; 
	} 
}
