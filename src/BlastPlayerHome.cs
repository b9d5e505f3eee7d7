/*
 * An enemy first reaching the trigger is removed and a timed sequence starts: fade in now, fire on
 * and player camera off at 2 seconds, fade out at 3, level failed at 8.
 */
using UnityEngine; 

public class BlastPlayerHome : MonoBehaviour 
{
    public GameObject blast;
    public GameObject playerCam;

    public Fading fader;

    private bool blasted;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Enemy") && !blasted)
        {
            // Set first so further enemies cannot restart the sequence.
            blasted = true;
            other.gameObject.SetActive(false);
            Invoke("LevelFailed", 8);
            FadeIn();
            Invoke("FadeOut", 3);
            Invoke("HouseOnFire", 2);
        }
    }

    void LevelFailed()
    {
        GameConstants.levelFailedTextNo = 4;
        ObjectivesManager.levelFailed = true;
    }

    void HouseOnFire()
    {
        blast.SetActive(true);
        playerCam.SetActive(false);
    }

    void FadeIn()
    {
        fader.FadeIn1();
    }

    void FadeOut()
    {
        fader.FadeOut1();
    }
}
