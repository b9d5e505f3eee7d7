/*
 * Hides the first child while the player is inside the trigger and shows it again on exit.
 */
using UnityEngine; 

public class BombPlantPosition : MonoBehaviour 
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Needs at least one child, or GetChild(0) throws.
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
