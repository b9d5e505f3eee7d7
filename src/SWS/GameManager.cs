/*
 * Holds the button handlers for pausing, resuming, restarting, moving to the next level, returning
 * to the menu and opening the rate page. Each plays the button sound through soundManager.
 * Handlers that load a scene first set Time.timeScale back to 1, since Pause leaves it at 0 and
 * the value carries over into the loaded scene.
 */
using UnityEngine;
using SWS;
using UnityEngine.SceneManagement;





namespace SWS
{
	public class GameManager : MonoBehaviour 
	{
		public GameObject pausePanel;
		public static bool levelFailed = true;

		public SoundManager soundManager;

		void Awake()
		{
		}

		void Start () 
		{

		}

		void ShowAdd(int AddElementNo)
		{
		    // An unset RemoveAds key reads as 0, so ads show by default; they show only on Android
		    // or iOS and only for element 5.
		    if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		    {
				 if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
				 {
						if(AddElementNo==5)
				 		{
      				 		ConsoliAds.Instance.setAdNetworkQueueType(AdNetworkQueueType.RoundRobin);
							ConsoliAds.Instance.ShowInterstitial(AddElementNo);
				 		}
					             
				} 
		    }
		}


		public void LoadMainMenu()
		{
			Time.timeScale = 1;
			soundManager.playButtonSound ();
			SceneManager.LoadScene (0);
		}

		public void LoadMainMenuForPause()
		{
			Time.timeScale = 1;
			soundManager.playButtonSound ();
			SceneManager.LoadScene (0);
		}

		public void Pause()
		{
			Time.timeScale = 0;
			soundManager.playButtonSound ();
			soundManager.StopGamePlaySound ();
			pausePanel.SetActive(true);
		}

		public void Resume()
		{
			Time.timeScale = 1;
			soundManager.playButtonSound ();
			soundManager.PlayGamePlaySound ();
			pausePanel.SetActive(false);
		}

		public void RestartForPause()
		{
			// The interstitial request comes before the reload of build index 2, so it is made
			// while the paused scene is still loaded.
			ShowAdd(5);
			Time.timeScale = 1;
			soundManager.playButtonSound ();
			SceneManager.LoadScene (2);
			// The level number is joined straight onto the text, so level 3 logs as "Level
			// Restarted3".
			ConsoliAds.Instance.LogScreen ("Level Restarted"+GameConstants.selectedLevel);
			Debug.Log ("Level Restarted" + GameConstants.selectedLevel);
		}

		public void Restart()
		{
			Time.timeScale = 1;
			soundManager.playButtonSound ();
			SceneManager.LoadScene (2);
		}

		public void hookLoadRateUs()
		{
			soundManager.playButtonSound ();
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
			
		}

		public void hookNextLevel()
		{
			soundManager.playButtonSound ();
			Time.timeScale = 1;
			// The level number goes up before build index 2 is reloaded, so the reloaded scene
			// sees the new value.
			GameConstants.selectedLevel++;
			SceneManager.LoadScene (2);

		}

	}
}
