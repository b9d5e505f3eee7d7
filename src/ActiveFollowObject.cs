/*
 * When the player or player's car enters this trigger, activates each assigned follow object and
 * then disables the trigger.
 */
using UnityEngine;

public class ActiveFollowObject : MonoBehaviour
{
    public GameObject[] followObject;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("PlayerCar"))
        {

            for(int i=0;i< followObject.Length;i++)
            {
                // Skips empty or destroyed array slots.
                if(followObject[i])
                {
                    followObject[i].SetActive(true);
                }
            }

            this.gameObject.SetActive(false);
        }

    }
    
}
