using UnityEngine;

public class TyreRotate2 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 5 degrees about X every frame, so the spin speed follows the frame rate.
		transform.Rotate (5,0,0);


	}



}
