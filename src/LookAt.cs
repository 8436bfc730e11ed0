/*
 * Turns this object each frame toward the parking whose index is stored in the shared parkingSlot
 * preference, or toward EndParking once that index reaches the array length.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

	public GameObject[] parkings;
	public GameObject EndParking;

	
	void Start () 
	{
		// Resetting here means each scene load starts aiming at the first parking.
		PlayerPrefs.SetInt("parkingSlot",0);
	}

	void Update()
	{

		Debug.Log(PlayerPrefs.GetInt("parkingSlot"));

		if (PlayerPrefs.GetInt("parkingSlot") < parkings.Length) 
		{
			
			transform.LookAt (parkings [PlayerPrefs.GetInt ("parkingSlot")].transform.position);
		}
		else 
		{
			transform.LookAt (EndParking.transform.position);
		}

	}

}
