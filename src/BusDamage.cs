using UnityEngine;

public class BusDamage : MonoBehaviour {

	// use this for initialization
	void Start () {
	
	}
	
	// update is called once per frame
	void Update () {
	
	}
}
