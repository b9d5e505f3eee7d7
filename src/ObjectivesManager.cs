using UnityEngine;

/// <summary>
/// Runs one level of the gameplay scene from that level's root object: counts its objectives, shows
/// the current one, sets off the blast, and ends the level as complete or failed.
/// </summary>
public class ObjectivesManager : MonoBehaviour
{
	public static bool levelFailed;
	public static int objectiveCounter;

	public int level;
	public int objectivesToComplete;
	public int bombsToPlant;
	/// <summary>
	/// The objective count at which GameConstants.blast is set; 0 never sets it.
	/// </summary>
	public int blastAtObjective;
	/// <summary>
	/// The CurrentObjectiveDialogue text of each objective step, by objectiveCounter.
	/// </summary>
	public int[] objectiveTextNos;

	public SoundManager soundManager;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	/// <summary>
	/// Indexed by GameConstants.levelFailedTextNo.
	/// </summary>
	public GameObject[] levelFailedTexts;

	bool levelEnded;

	void Awake()
	{
		// Scene 2 holds every level; only the selected one stays on.
		if (level != GameConstants.selectedLevel)
		{
			gameObject.SetActive(false);
		}
	}

	void Start()
	{
		// The counters are static, so a reloaded scene would otherwise keep the last run's values.
		levelFailed = false;
		objectiveCounter = 0;
		GameConstants.plantBombCounter = 0;
		GameConstants.toPlantBombsNo = bombsToPlant;
		GameConstants.plant = bombsToPlant > 0;
		soundManager.PlayGamePlaySound();
	}

	public void UpdateObjectiveCounter()
	{
		objectiveCounter++;
	}

	void Update()
	{
		if (objectiveCounter < objectiveTextNos.Length)
		{
			GameConstants.objectiveTextNo = objectiveTextNos[objectiveCounter];
		}

		if (blastAtObjective > 0 && objectiveCounter >= blastAtObjective)
		{
			GameConstants.blast = true;
		}

		if (levelEnded)
		{
			return;
		}

		if (levelFailed)
		{
			levelEnded = true;
			soundManager.StopGamePlaySound();
			soundManager.PlayLevelFailedSound();
			levelFailedTexts[GameConstants.levelFailedTextNo].SetActive(true);
			levelFailedPanel.SetActive(true);
		}
		else if (objectiveCounter >= objectivesToComplete)
		{
			levelEnded = true;
			// SelectionScript1 unlocks the levels up to the next one from this.
			if (level > PlayerPrefs.GetInt("CompletedLevels"))
			{
				PlayerPrefs.SetInt("CompletedLevels", level);
			}
			soundManager.StopGamePlaySound();
			soundManager.PlayLevelCompleteSound();
			levelCompletePanel.SetActive(true);
		}
	}
}
