/*
 * Moves the bus through its parking stops. Entering a Parking trigger freezes the rigidbody, marks
 * that Parking and starts its passengers, and RestAll hides that spot a second later. Once no
 * Parking-tagged object remains, Parking2 is shown; entering it reveals the passengers already in
 * the bus and reports success to the Canvas UIScript three seconds later, while hitting anything
 * tagged damaged reports failure.
 */
using UnityEngine;

public class PlayerDetection : MonoBehaviour {
	public Transform[] passengerAlreadyInBus;
	public GameObject[] Park;
	public GameObject park2;
	/// <summary>
	/// Blocks a second stop from starting until RestAll clears it.
	/// </summary>
	private bool isBusParked = false;
	private GameObject parking;

	// Use this for initialization
	void Start ()
	{

		gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		// Parking2 must be found while still active, since FindWithTag does not return inactive
		// objects.
		park2 = GameObject.FindWithTag ("Parking2");
		park2.SetActive (false);

	}
	
	// Update is called once per frame
	void Update ()
	{

		Park = GameObject.FindGameObjectsWithTag ("Parking");
		if (Park.Length == 0) {
						park2.SetActive (true);

				}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Parking" && !isBusParked) {
						
						isBusParked = true;
			parking = col.collider.gameObject;
						Debug.Log ("StartMoving");
						GetComponent<Rigidbody> ().isKinematic = true;
						parking.GetComponent<Parking> ().isParked = true;
						
						parking.GetComponent<Parking> ().PassengerStartMoving ();

			Invoke ("RestAll", 1f);
						// Retagging drops this spot from the Parking search in Update, which
						// eventually reveals Parking2.
						col.gameObject.transform.tag = "notparking";

				}
		// isBusParked stays true here, so the final stop can start only once.
		if (col.tag == "Parking2" && !isBusParked) {
			isBusParked = true;
			GetComponent<Rigidbody> ().isKinematic = true;
			foreach (Transform passenger in passengerAlreadyInBus)
			{

				passenger.gameObject.SetActive(true);
			}
			Invoke("Levelcomplete",3);


				
		}



		


	}

	void RestAll()
	{
		parking.GetComponent<MeshRenderer> ().enabled = false;
		parking.GetComponent<BoxCollider> ().enabled = false;
			isBusParked = false;
	}

	public void Levelcomplete()
	{

		GameObject.FindWithTag ("Canvas").GetComponent<UIScript> ().Dia_Success ();
	}


	void OnCollisionEnter (Collision other)
	{
		
		if (other.gameObject.tag == "damaged") {
			GameObject.FindWithTag ("Canvas").GetComponent<UIScript> ().Dia_Failed ();
		}
	}
	
}
