/*
 * Runs a vehicle showroom: one GOList model is shown at a time, and its index is saved to
 * PlayerPrefs as the selected truck. Arrow keys or buttons cycle the index with wraparound,
 * setLocks reads each vehicle's purchase flag to show a lock overlay and block Play, and
 * unlockFunction spends stored score to set that flag. While the locked dialog is open,
 * isBusLocked freezes navigation until ButtonOK clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class VehicleSelection : MonoBehaviour {

	public GameObject[] GOList;
	/// <summary>
	/// Index into GOList of the visible vehicle; ShowID keeps it in range.
	/// </summary>
	int _currentID = 0;
	public Transform GOLocationSpot;
	public Text totalCash;
	public Text handling;
	public Text suspension;
	public Text topSpeed;
	public Text price;
	private int totalEarning;
	public GameObject lockedInfo;
	public GameObject[] lockedBuses;
	public int bus1Price;
	public int bus2Price;
	public int bus3Price;
	public int bus4Price;
	public GameObject diaBusLocked;
	/// <summary>
	/// Set by Play or a failed unlock; Update also stops refreshing the labels while it is true.
	/// </summary>
	public bool isBusLocked;
	private bool isPlayTrue;
	/// <summary>
	/// True when the shown vehicle's purchase flag is unset; Play then opens the dialog instead of
	/// loading the next scene.
	/// </summary>
	private bool isVehicleLocked;




	public void BackButton(){

		Application.LoadLevel (Application.loadedLevel - 1);


	}


	// Use this for initialization
	void Start () {
		Advertisement.Initialize (AdsTest.UnityAdsId, false);
		// The flag flips on each visit, alternating AdMob and Unity ads.
		if(PlayerPrefs.GetInt("LevelFlagg")==0){AdsTest._ShowAdmobIntertitial();PlayerPrefs.SetInt("LevelFlagg",1);}
		else{StartCoroutine(ShowUnityAdWhenReady());PlayerPrefs.SetInt("LevelFlagg",0);}

		isVehicleLocked = false;

		totalEarning = PlayerPrefs.GetInt ("totalScore");


		// Selection resets to the first vehicle on every entry to this scene.
		PlayerPrefs.SetInt ("SelectedTruck", 0);
		_currentID = 0;

		if (GOLocationSpot == null) {
			GOLocationSpot = transform;  		
		}


		// All models are hidden first, because ShowID only deactivates the current index; this
		// leaves only the first model visible.
		foreach (GameObject go in GOList) {
			go.SetActive (false);
		}
		ShowID (0);
	}

	public void Play(){
		if (!isVehicleLocked) {
			Application.LoadLevel (Application.loadedLevel + 1);
		} else {
			diaBusLocked.SetActive (true);
			isBusLocked = true;
		}
	}

	public void UnlockButton(){
		unlockFunction ();
	}


	/// <summary>
	/// Fills the stat labels for the given index; indexes other than 0 to 2 leave the labels
	/// unchanged.
	/// </summary>
	public void UiManager(int n){
		switch (n) {
		case 0:
			handling.text = "Normal";
			suspension.text = "Good";
			topSpeed.text = "Average";
			price.text = "Free";
			break;
		case 1:
			handling.text = "Normal";
			suspension.text = "Good";
			topSpeed.text = "Good";
			price.text = bus2Price.ToString ();
			break;
		case 2:
			handling.text = "Best";
			suspension.text = "Good";
			topSpeed.text = "Best";
			price.text = bus3Price.ToString ();
			break;
		}
	}

	public void Show_Next(){
		ShowNext ();
	}

	public void Show_Previous(){
		ShowPrevious ();
	}

	// Update is called once per frame
	void Update () {
		if (!isBusLocked) {
			UiManager (_currentID);
			totalCash.text = totalEarning.ToString ();
			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				ShowNext ();
			}

			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				ShowPrevious ();
			}
		}
	}

	void ShowNext(){
		if (!isBusLocked) {
			// Locks are re-evaluated after the index changes so the overlay matches the new
			// vehicle.
			ShowID (_currentID + 1);
			setLocks ();
			PlayerPrefs.SetInt ("SelectedTruck", _currentID);
		}
	}
	void ShowPrevious(){
		if (!isBusLocked) {
			setLocks ();
			ShowID (_currentID - 1);
			setLocks ();
			PlayerPrefs.SetInt ("SelectedTruck", _currentID);
	
		}
	}

	/// <summary>
	/// Wraps out-of-range indexes: GOList.Length becomes 0 and -1 becomes the last index, so with 4
	/// vehicles, 4 maps to 0 and -1 maps to 3.
	/// </summary>
	void ShowID(int ID){
		if (ID == GOList.Length) {
			ID = 0;
		} else if(ID <= -1) {
			ID = GOList.Length - 1;
		}
		GOList [_currentID].SetActive (false);
		_currentID = ID;
		GOList [_currentID].SetActive(true);



		Debug.Log (_currentID);
	}

	void unlockFunction(){
		// Unlocking needs a score strictly above the price: with price 500, a score of 501
		// succeeds and leaves 1, while a score of 500 opens the locked dialog.
		if (_currentID == 1 && PlayerPrefs.GetInt ("totalScore") > bus2Price) {
			Debug.Log ("Unlocked");
			PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus2Price);
			totalEarning = PlayerPrefs.GetInt ("totalScore");
			PlayerPrefs.SetInt ("Vehicle2", 1);
			lockedBuses[0].SetActive (false);
			isBusLocked = false;
			isVehicleLocked = false;
		} else if(_currentID == 1){
			Debug.Log ("locked");
			diaBusLocked.SetActive (true);
			isBusLocked = true;
		}

		if (_currentID == 2 && PlayerPrefs.GetInt ("totalScore") > bus3Price) {
			Debug.Log ("Unlocked2");
			PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus3Price);
			totalEarning = PlayerPrefs.GetInt ("totalScore");
			PlayerPrefs.SetInt ("Vehicle3", 1);
			lockedBuses[0].SetActive (false);
			isBusLocked = false;
			isVehicleLocked = false;
		} else if(_currentID == 2){
			Debug.Log ("locked1");
			diaBusLocked.SetActive (true);
			isBusLocked = true;
		}


		if (_currentID == 3 && PlayerPrefs.GetInt ("totalScore") > bus4Price) {
			Debug.Log ("Unlocked2");
			PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - bus4Price);
			totalEarning = PlayerPrefs.GetInt ("totalScore");
			PlayerPrefs.SetInt ("Vehicle4", 1);
			lockedBuses[0].SetActive (false);
			isBusLocked = false;
			isVehicleLocked = false;
		} else if(_currentID == 3){
			Debug.Log ("locked1");
			diaBusLocked.SetActive (true);
			isBusLocked = true;
		}

	}

	public void ButtonOK(){
		diaBusLocked.SetActive (false);
		isBusLocked = false;
	}

	void setLocks(){
		Debug.Log ("currnt id = " + _currentID);
		// Index 0 needs no purchase; indexes 1 to 3 map to the Vehicle2 to Vehicle4 flags, where 1
		// means bought.
		if (_currentID == 0) {
			lockedBuses [0].SetActive (false);
			isVehicleLocked = false;
		}
		if(_currentID == 1 && PlayerPrefs.GetInt("Vehicle2")==0){
			lockedBuses[0].SetActive(true);
			isVehicleLocked = true;
		}else if(_currentID == 1 && PlayerPrefs.GetInt("Vehicle2")==1){
			lockedBuses[0].SetActive(false);
			isVehicleLocked = false;
		}


		if(_currentID == 2 && PlayerPrefs.GetInt("Vehicle3")==0){
			lockedBuses[0].SetActive(true);
			isVehicleLocked = true;
		}else if(_currentID == 2 && PlayerPrefs.GetInt("Vehicle3")==1){
			lockedBuses[0].SetActive(false);
			isVehicleLocked = false;
		}


		if(_currentID == 3 && PlayerPrefs.GetInt("Vehicle4")==0){
			lockedBuses[0].SetActive(true);
			isVehicleLocked = true;
		}else if(_currentID == 3 && PlayerPrefs.GetInt("Vehicle4")==1){
			lockedBuses[0].SetActive(false);
			isVehicleLocked = false;
		}
	}
	/// <summary>
	/// Polls each frame until an ad is ready, then shows it.
	/// </summary>
	IEnumerator ShowUnityAdWhenReady() {
		while(!Advertisement.isReady() )
		{
			yield return null;
		}
		
		Advertisement.Show();
	}
}
