/*
 * Gathers show and hide methods for the pause button, controls, player controls, HUD and two
 * objective dialogues, each one a single SetActive call. It also has two ways to set the
 * animator's Comb_ID integer: pick one at random, or pass one in.
 */
using UnityEngine;

public class ControlsManager : MonoBehaviour
{
	/// <summary>
	/// Exclusive upper bound for random combo ids; a value of 3 yields 0, 1 or 2.
	/// </summary>
	public int maxCombos;
	public GameObject pauseButton;
	public GameObject controls;
	public GameObject playerContols;
	public GameObject objectiveDialogue;
	public GameObject hud;
	public GameObject currentObjectiveDialogue;
	public Animator characterAnim;
	
	public void SetCombo ()
	{
		// The integer Random.Range excludes its maximum, so a maxCombos of 1 always gives combo 0.
		int comb = Random.Range (0, maxCombos);
		characterAnim.SetInteger ("Comb_ID", comb);
	}
	
	/// <summary>
	/// Sets a chosen combo instead of a random one; the value is not range-checked.
	/// </summary>
	public void SetComboID (int comb_ID)
	{
		characterAnim.SetInteger ("Comb_ID", comb_ID);
	}
	
	public void UnHideObjectiveDialogue ()
	{
		objectiveDialogue.SetActive (true);
	}
	
	public void HideObjectiveDialogue ()
	{
		objectiveDialogue.SetActive (false);
	}
	
	public void UnHideCurrentObjective ()
	{
		currentObjectiveDialogue.SetActive (true);
	}
	
	public void HideCurrentObjective ()
	{
		currentObjectiveDialogue.SetActive (false);
	}
	
	public void UnHideHud ()
	{
		hud.SetActive (true);
	}
	
	public void HideHud ()
	{
		hud.SetActive (false);
	}
	
	public void UnHidePause ()
	{
		pauseButton.SetActive (true);
	}
	
	public void HidePause ()
	{
		pauseButton.SetActive (false);
	}
	
	public void HideControls ()
	{
		controls.SetActive (false);
	}
	
	public void UnHideControls ()
	{
		controls.SetActive (true);
	}
	
	public void HidePlayerControls ()
	{
		playerContols.SetActive (false);
	}
	
	public void UnHidePlayerControls ()
	{
		playerContols.SetActive (true);
	}
}
