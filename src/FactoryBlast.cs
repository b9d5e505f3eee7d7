/*
 * Handles one bomb-planting site and the blast that follows. While the player stands in its
 * trigger with planting on and the plant slider above 0.95, one bomb is planted here, and the last
 * site the level needs advances the objective. Once GameConstants.blast turns on, Update schedules
 * Boom after blastDelay. Boom pushes nearby objects, slows time, then shows fire and
 * after-effects, which restore normal speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FactoryBlast : MonoBehaviour
{
	public float blastDelay;
	private bool selfBlasted;
	public GameObject bomb;
	public GameObject bomb1;
	public GameObject smoke;
	public GameObject[] toActiveFire;
	public GameObject plant;
	private bool planted;
    public GameObject bombMesh;
    public GameObject bombImage;

	public GameObject afterEffects;
	public GameObject position;

    private bool entered;

    public float radius = 5.0f;
    public float force = 10.0f;
    public float upwardForce = 10.0f; 

    void OnTriggerEnter(Collider other)
    {
		if(other.CompareTag("Player"))
		{
			plant.SetActive(true);
		}
    }

    void OnTriggerExit(Collider other)
    {
		if(other.CompareTag("Player"))
		{
			plant.SetActive(false);
		}
    }

    void OnTriggerStay(Collider other)
    {
		// entered guards against a second plant on later stay calls in the same frame before the
		// collider is turned off.
		if(!entered && other.CompareTag("Player") && GameConstants.plant && plant.GetComponentInChildren<Slider>().value>0.95f)
        {
            entered = true;
            bombImage.SetActive(false);
            bombMesh.SetActive(true);
            GameConstants.plantBombCounter++;
			position.SetActive(false);
			// Turning off the box collider ends further enter, stay and exit calls for this site.
			GetComponent<BoxCollider>().enabled = false;
			// Equality means only the site whose plant brings the shared counter exactly to the
			// required number ends planting; with 3 required, the third plant does it.
			if(GameConstants.toPlantBombsNo==GameConstants.plantBombCounter)
			{
				GameConstants.plant = false;
				ObjectivesManager.objectiveCounter++;
			}


        }
    }

	void Start ()
    {
        // Statics outlive scene loads, so the blast flag is cleared when the scene starts.
        GameConstants.blast = false;
	}

	void Boom()
	{
		Vector3 explosionPosition = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, radius);
		foreach(Collider hit in colliders)
		{
			if(hit.gameObject.name != "Terrain")
			{
				//Radius base destructution
				hit.gameObject.AddComponent<Rigidbody>();
				Rigidbody rb = hit.GetComponent<Rigidbody>();

				if (rb != null)
				{
					// The push weakens with distance from the centre and falls to nothing at
					// radius; upwardForce lifts the point the force is applied from.
					rb.AddExplosionForce(force, explosionPosition, radius, upwardForce);
				}
			}
		}
		// This slows the whole game to one fifth until the after-effects. Invoke runs on scaled
		// time, so the 0.5 s fire and after-effects come about 2.5 real seconds later.
		Time.timeScale = 0.2f;
		GetComponent<AudioSource>().Play();

		ActiveBomb();

		Invoke("ActiveFire",0.5f);
		Invoke("ActiveAfterEffects",0.5f);

	}

	void Update () 
	{
		if(GameConstants.blast && !selfBlasted)
		{
			// selfBlasted schedules Boom once per site, and each site adds its own step to the
			// objective counter.
			selfBlasted = true;

			ObjectivesManager.objectiveCounter++;

			Invoke ("Boom",blastDelay);

		}
		
	}

	void ActiveAfterEffects()
	{
		afterEffects.SetActive(true);
		Time.timeScale = 1f;
	}

	void ActiveFire()
	{
		for( int i = 0; i<toActiveFire.Length;i++)
		{
			// Empty slots in the array are skipped.
			if(toActiveFire[i]!=null)
			{
				toActiveFire[i].SetActive(true);
			}
		}
	}

	void ActiveBomb()
	{
		bomb.SetActive(true);
		bomb1.SetActive(true);
	}
}
