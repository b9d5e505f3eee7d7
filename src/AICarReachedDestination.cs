/*
 * When the first object tagged EnemyAICar enters this trigger, applies a level-specific result
 * from GameConstants.selectedLevel: levels 4, 5, 7, 8 and 10 stop the car, set a failure text
 * number and raise ObjectivesManager.levelFailed, while level 6 stops it, plays its audio and
 * counts an objective. The trigger then deactivates itself.
 */
using UnityEngine;

public class AICarReachedDestination : MonoBehaviour {
    /// <summary>
    /// Stops a second enemy car or a repeated enter event from triggering the outcome twice.
    /// </summary>
    private bool entered = false;
    
	void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("EnemyAICar") &&!entered)
        {
            entered = true;

            if (GameConstants.selectedLevel == 5)
            {
                other.GetComponent<SWS.splineMove>().Stop();
                GameConstants.levelFailedTextNo = 3;
                ObjectivesManager.levelFailed = true;
            }
            if (GameConstants.selectedLevel == 6)
            {
                // Activates the first grandchild under each of the first two children of the car's
                // first child.
                other.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
                other.transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                other.GetComponent<AudioSource>().Play();
                other.GetComponent<SWS.splineMove>().Stop();
                ObjectivesManager.objectiveCounter++;

            }
            if(GameConstants.selectedLevel==7||GameConstants.selectedLevel==10)
            {
                other.GetComponent<SWS.splineMove>().Stop();
                //failed
                if (GameConstants.selectedLevel == 7)
                {
                    GameConstants.levelFailedTextNo = 5;
                }
                else if(GameConstants.selectedLevel==10)
                {
                    GameConstants.levelFailedTextNo = 7;
                }
                ObjectivesManager.levelFailed = true;
            }
            if (GameConstants.selectedLevel == 8 || GameConstants.selectedLevel == 4)
            {
                //failed
                other.GetComponent<SWS.splineMove>().Stop();
                GameConstants.levelFailedTextNo = 3;
                ObjectivesManager.levelFailed = true;
            }

            // Runs for any level, even those with no outcome above.
            gameObject.SetActive(false);
       }

       
    }

   

  
}
