/*
 * Each physics step, measures how far two wheels' suspensions are extended and pushes the body up
 * on the more compressed side and down on the other.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour {


public WheelCollider WheelL;
public WheelCollider WheelR;
public float AntiRoll = 5000.0f;
		
	void FixedUpdate () {

		WheelHit hit;
		// Airborne wheels count as fully extended (1.0).
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = WheelL.GetGroundHit (out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint (hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		bool groundedR = WheelR.GetGroundHit (out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint (hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		// Example: travelL 0.3, travelR 0.7 and AntiRoll 5000 give -2000, so the left side is
		// lifted by 2000 and the right pressed down by 2000.
		float antiRollForce = (travelL - travelR) * AntiRoll;

		if (groundedL) 
			rigidbody.AddForceAtPosition (WheelL.transform.up * -antiRollForce, WheelL.transform.position); 
		if (groundedR)
			rigidbody.AddForceAtPosition (WheelR.transform.up * antiRollForce, WheelR.transform.position); 
	}
}
