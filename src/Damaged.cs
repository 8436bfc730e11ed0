using UnityEngine;

public class Damaged : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision other)
	{

		if (other.gameObject.tag == "damaged")
		{
			Debug.Log("jjshshshs");

			// Zeroes earning and time and stores a crash reason before the game-over scene loads.
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel ("Game Over");


		}

	}



}
