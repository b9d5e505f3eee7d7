using UnityEngine;

/// <summary>
/// The string fields are set in the Inspector. Start and Update do nothing.
/// </summary>
public class ZombieHashIDs : MonoBehaviour 
{
    public string idle;
    public string walk;
    public string follow;

    public string attack;
    public string attack_ID;

    public string getHit;
    public string getHitID;

    public string shout;

    public string eat;

    public string death;
    public string deathID;

    // Use this for initialization
    void Start ()
    {
	}

    // Update is called once per frame
    void Update ()
    {
	
	}
}
