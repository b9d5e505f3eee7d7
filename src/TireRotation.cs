using UnityEngine;

public class TireRotation : MonoBehaviour {

	float angleX;
	public float rotationSpeed01;
	public float speedMultiplyer = 1.0f;

	// Use this for initialization
	void Start () {
		angleX = transform.rotation.x;
	}
	
	// Update is called once per frame
	void Update () {
		// The angle grows by the speed each frame: with multiplier 2, start+2, start+4, start+6 degrees.
		angleX = angleX + speedMultiplyer;
		transform.localRotation = Quaternion.Euler(angleX, 0, 0);
	
	}
}
