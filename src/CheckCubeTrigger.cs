/*
 * Logs a message on every physics step while a collider tagged Finish stays inside this trigger.
 */
using UnityEngine;

public class CheckCubeTrigger : MonoBehaviour
{
    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Finish"))
        {
            Debug.Log("Finish it...");

        }

    }
}
