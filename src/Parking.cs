/*
 * Holds one stop's passengers and, once the bus has parked here and the passengers' root object
 * has exactly two children, advances the shared parkingSlot counter and releases the player's
 * rigidbody.
 */
using UnityEngine;

public class Parking : MonoBehaviour
{

		public Transform[] passengers;
		public GameObject player;
		public bool isParked = false;
		public int passengerCount ;
		public GameObject temp;
	
		// Use this for initialization
		void Start ()
		{
				player = GameObject.FindWithTag ("Player");
				passengerCount = passengers.Length;
				// temp is the root object of the first passenger; its child count decides when
				// this stop is done.
				temp = passengers [0].root.gameObject;
		}
	
		// Update is called once per frame
		void Update ()
		{

				if (isParked && temp.transform.childCount == 2) {
						PlayerPrefs.SetInt ("parkingSlot", PlayerPrefs.GetInt ("parkingSlot") + 1);
						player.GetComponent<Rigidbody> ().isKinematic = false;
						// Clearing the flag in the same frame keeps each parked visit from
						// advancing parkingSlot more than once.
						isParked = false;
				}

		}

		public void PassengerStartMoving ()
		{
				foreach (Transform passenger in passengers) {
			
						passenger.gameObject.GetComponent<CharactersMoving> ().isMoving = true;
				}
		}
}
