/*
 * Fills a slider toward 1 while its GameObject is enabled. At 0.95 it adds one to the static
 * ObjectivesManager.objectiveCounter and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolDownSlider : MonoBehaviour
{
	public Slider coolDownSlider;
	bool coolDownStarted;
	
	// Use this for initialization
	void Start ()
	{
		coolDownSlider.value = 0;
		// Start and OnEnable both reset, so the slider begins from empty on every activation.
		coolDownStarted = true;
	}
	
	void OnEnable ()
	{
		coolDownSlider.value = 0;
		coolDownStarted = true;
	}
	
	void Disable ()
	{
		coolDownSlider.value = 0;
		coolDownStarted = false;
	}
	
	void FixedUpdate ()
	{
		if (coolDownStarted && coolDownSlider.value < 0.95f) {
			// Each step closes 0.5·deltaTime of the gap to 1. With a 0.02 s fixed step that is 1 %
			// per step, so going from 0 to 0.95 takes about 300 steps, or roughly 6 s. Because the
			// gap only shrinks by a fraction, the value never quite reaches 1, which is why a 0.95
			// threshold is used.
			coolDownSlider.value = Mathf.Lerp (coolDownSlider.value, 1f, 0.5f * Time.deltaTime);
		}
		
		if (coolDownStarted && coolDownSlider.value >= 0.95f) {
			// The flag is cleared before deactivating so the counter rises exactly once per
			// activation.
			coolDownStarted = false;
			ObjectivesManager.objectiveCounter++;
			gameObject.SetActive (false);
		}
	}
}
