/*
 * Trigger on a drivable vehicle. When the player enters, it shows the Change object and records
 * the vehicle number, this car and its second child in GameConstants, then hides child 0. On exit
 * it hides Change and shows child 0 again.
 */
using UnityEngine;

public class DriveCar : MonoBehaviour
{
	public int vehicleNo;
	public GameObject Change;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Change.SetActive(true);
            GameConstants.vehicleNo = vehicleNo;
            GameConstants.carSide = gameObject;
            // The vehicle needs at least two children, or GetChild(1) throws.
            GameConstants.carSideCompanion = gameObject.transform.GetChild(1).gameObject;
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // The GameConstants entries are left alone on exit, so they keep referring to the last
            // vehicle entered.
            Change.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(true);

        }
    }


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
