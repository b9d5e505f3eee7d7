using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundAudioSourcePlayer : MonoBehaviour {

	// Used for Creating Unique Instance of an object across all the Scenes
	private static SoundAudioSourcePlayer _instance;
	public static SoundAudioSourcePlayer Instance 
	{
		get 
		{
			// Adopts an instance found in the scene and keeps it across scene loads.
			if (_instance == null)
			{ 
				_instance = FindObjectOfType<SoundAudioSourcePlayer> ();
				if (_instance) 
				{
					DontDestroyOnLoad (_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (_instance != this)
		{
			Destroy(this.gameObject);
		}
	}
		
	// Use this for initialization
	void Start ()
	{
	
	}

	void DestroyThisObject()
	{
		
		Debug.Log ("Scene name is :" +  SceneManager.GetActiveScene().name);
		// Removed only in the scene with this exact name.
		if (SceneManager.GetActiveScene().name == "GamePlayNinja 1")
		{
			DestroyImmediate(this.gameObject);	// Destroys the target immediately.
		}

	}
}
