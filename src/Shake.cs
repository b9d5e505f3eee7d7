/*
 * Plays this object's Animation at 0.3, 1.2, 2.2 and 3.1 seconds after starting or enabling, and
 * ties its playing audio volume to Time.timeScale.
 */
using UnityEngine;

public class Shake : MonoBehaviour {

	AudioSource source;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();

		Invoke("ShakeObject",0.3f);
		Invoke("ShakeObject",1.2f);
		Invoke("ShakeObject",2.2f);
		Invoke("ShakeObject",3.1f);

	}

	void OnEnable () {
		
		Invoke("ShakeObject",0.3f);
		Invoke("ShakeObject",1.2f);
		Invoke("ShakeObject",2.2f);
		Invoke("ShakeObject",3.1f);

	}

	
	void ShakeObject () {
		
		GetComponent<Animation>().Play();
	}

	void Update()
	{
		if(source.isPlaying){
			// For example, a time scale of 0.6 gives a volume of 0.6.
			GetComponent<AudioSource>().volume = Time.timeScale;
		
		}
	}
}
