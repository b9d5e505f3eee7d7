/*
 * Runs the level-selection screen. Start unlocks level buttons from the saved completed-level
 * count, resets the chosen level and may show an interstitial. Level buttons store the chosen
 * level, and the start button loads scene 2 and blocks Escape's return to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionScript1 : MonoBehaviour
{

	public AudioSource buttonClick;

	public GameObject loadingImage;

	public GameObject[] lockImages;

	bool levelLocked;

	/// <summary>
	/// This is set once a gameplay load begins, so Escape can't switch scenes mid-load.
	/// </summary>
	bool levelBeingLoad;

	int index;

	public void PlayButtonSound()
	{
		buttonClick.Play();
	}

	void Awake(){

	}

	void ShowAdd(int AddElementNo)
	{


		// Ads show only while the saved RemoveAds flag is 0, only on iOS or Android, and only for
		// element 2.
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{

				if (AddElementNo == 2)
				{
					ConsoliAds.Instance.setAdNetworkQueueType(AdNetworkQueueType.RoundRobin);
					ConsoliAds.Instance.ShowInterstitial(AddElementNo);
				}
			}
		}

	}

		// Use this for initialization
	void Start ()
	{
		index = PlayerPrefs.GetInt("CompletedLevels");

		if (index != 10)

		{
			// The loop is inclusive, so 3 completed levels unlock buttons 0 to 3, which includes
			// the next level.
			for (int i = 0;i<=index;i++)
			{
			lockImages[i].GetComponent<Button>().interactable = true;
			}
		}

		if (index == 10)

		{
			// At 10, an inclusive loop would touch element 10, so only the first ten are unlocked.
			for (int i = 0;i<index;i++)
			{
			lockImages[i].GetComponent<Button>().interactable = true;

			}
		}


		GameConstants.selectedLevel = 1;

		ShowAdd (2);

		ConsoliAds.Instance.LogScreen ("Selection Scene");
		Debug.Log ("Selection Scene");
	}


	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && levelBeingLoad != true)
		{
			buttonClick.Play();
			Application.LoadLevel(0);
		}
	}

	//Button for BACK on click

	public void BackToMainMenu()
	{
		buttonClick.Play();
		SceneManager.LoadSceneAsync(0);
	}


	//Button for START on click
	public void GoToGamePlay()
	{
		buttonClick.Play();
		loadingImage.SetActive(true);
		levelBeingLoad = true;
		SceneManager.LoadSceneAsync(2);
		ConsoliAds.Instance.HideBanner();

	}

	//IT IS CALLED WHEN A LEVEL IS CLICKED & EVENT IS TRIGGERED
	public void LoadGamePlay()
	{
		buttonClick.Play();
		loadingImage.SetActive(true);
		levelBeingLoad = true;
		ConsoliAds.Instance.HideBanner();
	}

	//It SELECTS THE LEVEL
	public void LevelSelected(int levelIndex)
	{
		buttonClick.Play();
		GameConstants.selectedLevel = levelIndex;
	}
}
