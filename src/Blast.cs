/*
 * Runs a bomb objective: a player standing in the trigger fills a plant slider to arm the bomb,
 * and once the shared blast flag is raised the explosion fires 7 seconds later. The explosion
 * slows time, pushes nearby bodies, turns props into physics objects, blackens materials and then
 * shows smoke and fire. Planting and the blast each add one to the shared objective counter.
 */
using UnityEngine; 
using UnityEngine.UI; 

public class Blast : MonoBehaviour 
{ 
    private bool selfBlasted; 

    public GameObject[] blastingObjects; 

    public GameObject[] toMakeRigidBodyObjects; 
    public GameObject[] toChangeMaterialsObjects; 
    public GameObject bomb; 
    public GameObject smoke; 

    public Material defaultMaterial; 

    public GameObject[] toActiveFire; 

    public GameObject plant;
    private bool planted;
    public GameObject bombMesh;
    public GameObject bombImage;

    public float radius = 5.0f; 
    public float force = 10.0f; 
    public float upwardForce = 10.0f; 

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            plant.SetActive(true);
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            plant.SetActive(false);
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Past 0.95 the plant counts; disabling the box collider stops further trigger callbacks
        // so it cannot count twice.
        if (other.CompareTag("Player") && GameConstants.plant == true) 
        {
            if (plant.GetComponentInChildren<Slider>().value > 0.95f) 
            { 
                GameConstants.plant = false;
                GetComponent<BoxCollider>().enabled = false;
                bombImage.SetActive(false);
                bombMesh.SetActive(true);
                ObjectivesManager.objectiveCounter++;
            }	
         }
    }
  void Start()
    {
        // Clears the shared flag so the blast waits for a fresh signal after this object starts.
        GameConstants.blast = false;
        selfBlasted = false;
        planted = false;
    }

// Update is called once per frame
void Update () 
	{
        // selfBlasted makes this run once, even though the flag stays true.
        if(GameConstants.blast == true && !selfBlasted)
        {
            selfBlasted = true;
            ObjectivesManager.objectiveCounter++;
            Invoke("Boom", 7);
        }
}

    void Boom()
    {
        GetComponent<AudioSource>().Play(); 
        // Slows the whole game until ActiveSmoke restores it; the 0.4 and 0.5 second delays below
        // then take 1 and 1.25 real seconds.
        Time.timeScale = 0.4f;
        // Explosion force goes out before MakeRigidBody, so the bodies added there only fall and
        // are not pushed.
        SelfBlast();
        MakeRigidBody();
        ActiveBomb();
        AssignMaterial();
        Invoke("ActiveSmoke", 0.5f);
        Invoke("ActiveFire", 0.4f);
    }

    private void ActiveFire()
    {
        for (int i = 0; i < toActiveFire.Length; i++)
        {
            if (toActiveFire[i] != null)
            {
                toActiveFire[i].SetActive(true);
            }
        }
    }

    private void ActiveBomb()
    {
        bomb.SetActive(true);
    }

    private void ActiveSmoke()
    {
        smoke.SetActive(true);
        Time.timeScale = 1f;
    }

    void SelfBlast() 
	{ 
        Vector3 explosionPos = transform.position;
        for (int i = 0; i < blastingObjects.Length; i++)
			if (blastingObjects [i] != null) 
			{ 
			// Every non-null entry must carry a Rigidbody; force fades with distance and reaches
			// nothing beyond radius.
			blastingObjects[i].GetComponent<Rigidbody>().AddExplosionForce(force, explosionPos, radius, upwardForce); 
			} 
	} 

	void MakeRigidBody() 
	{ 
        for (int i = 0; i < toMakeRigidBodyObjects.Length; i++)
			if (toMakeRigidBodyObjects[i] != null) 
			{ 
				toMakeRigidBodyObjects [i].AddComponent<BoxCollider> (); 
				toMakeRigidBodyObjects [i].AddComponent<Rigidbody> (); 
			} 
	} 

	void AssignMaterial() 
	{ 
        for(int i=0;i<toChangeMaterialsObjects.Length;i++)
		if(toChangeMaterialsObjects[i] != null) 
		{ 
			toChangeMaterialsObjects [i].GetComponent<MeshRenderer> ().material = defaultMaterial; 
			// Every non-null entry needs a MeshRenderer; the assigned material is then tinted
			// opaque black.
			toChangeMaterialsObjects [i].GetComponent<MeshRenderer>().material.color = new Color32(0,0,0,255); 
		} 
	} 
}
