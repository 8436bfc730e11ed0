/*
 * Each frame, copies the target and distance onto a follow camera and an orbit camera on the same
 * object, and lets the C key cycle among three modes: follow only, orbit only, or neither.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {

	private SmoothFollow cameraScript;
	private MouseOrbit orbitScript;
	public int cameraChangeCount;
	public GameObject target;
	public float dist = 10.0f;

	// Use this for initialization
	void Start () {
		// Both components must be on this object, because Update writes to them every frame.
		cameraScript = gameObject.GetComponent<SmoothFollow> ();
		orbitScript = gameObject.GetComponent<MouseOrbit> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		cameraScript.target = target.transform;
		cameraScript.distance = dist;
		// Height is a third of distance, so dist 10 gives a height of about 3.33.
		cameraScript.height = dist / 3;
		orbitScript.target = target.transform;
		orbitScript.distance = dist;
		if (Input.GetKeyDown (KeyCode.C)) {
			cameraChangeCount++;
			if(cameraChangeCount==3){
				cameraChangeCount = 0;
			}
		}
		switch (cameraChangeCount) {
		case 0:
			orbitScript.enabled = false;
			cameraScript.enabled = true;
			break;
		case 1:
			orbitScript.enabled = true;
			cameraScript.enabled = false;
			break;
		case 2:
			orbitScript.enabled = false;
			cameraScript.enabled = false;
			break;
		}
	}
}
