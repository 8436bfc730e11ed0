/*
 * Turns splash on while this body stays in contact with an object tagged Snow, and off when that
 * contact ends.
 */
using UnityEngine;

public class PlayerColliders : MonoBehaviour {

	public GameObject splash;

	void Start () {
	
	}
	

	void Update () {
	
	}


	void OnCollisionStay(Collision other)
	{

		if (other.gameObject.tag == "Snow") 
		{

			splash.SetActive(true);

		}


	}

	
	void OnCollisionExit(Collision other)
	{
		
		if (other.gameObject.tag == "Snow") 
		{
			
			splash.SetActive(false);
			
		}
		
		
	}





}
