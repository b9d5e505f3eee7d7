/*
 * Shows the objective at index GameConstants.objectiveTextNo from a list of 17 entries, so the
 * index must be between 0 and 16. On enable it sets the full text at once; PrintStoryDialogue
 * clears it and retypes it one character every 0.05 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CurrentObjectiveDialogue : MonoBehaviour
{
    string[] currentObjective = {
        "Kill zombies and survive",
        "Go to destination point",
        "Go to point and kill Dr. Richard",
        "Rescue your friend and kill guards",
        "Hit the door to break it",
        "Chase the Car and Kill enemies",
        "Save the apartment from Enemies",
        "Catch Victor's Car",
        "Drive to Destination and Meet John",
        "Kill Enemies and Release Jack",
        "Go to destination",
        "Plant Bomb on Cars",
        "Get out of blast range",
        "Kill Enemies and Plant Bombs",
        "Go to Interrogation Place",
        "Go to Destination and Kill Enemies",
        "Plant Bombs"
    };
    /// <summary>
    /// Assigned only in OnEnable, so PrintStoryDialogue called before the first enable would find
    /// it null.
    /// </summary>
    Text text1;

    /// <summary>
    /// Clears the text and types the current objective with the typewriter effect.
    /// </summary>
    public void PrintStoryDialogue()
    {
        text1.text = string.Empty;
        GetString(GameConstants.objectiveTextNo, currentObjective);

    }


    void OnEnable()
    {
        text1 = GetComponent<Text>();
        text1.text = string.Empty;
        // Shows the whole objective at once, with no typewriter delay.
        text1.text = currentObjective[GameConstants.objectiveTextNo];
    }

    public void GetString(int strIndex, string[] toShowString)
    {
        // Types into the cached text1, whatever array is passed in.
        StartCoroutine(PrintText(toShowString[strIndex], text1));
    }
    //Print text with typewriter effect
    IEnumerator PrintText(string str, Text text1)
    {

        // Same pacing as the story dialogue, but nothing is toggled when typing ends.
        for (int i = 0; i < str.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            text1.text += str[i];
        }
    }
}
