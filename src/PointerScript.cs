/*
 * Aims this object at point1 after each frame's updates, until ChangeDirection switches the target
 * to point2.
 */
using UnityEngine;

public class PointerScript : MonoBehaviour {

	public Transform point1;
	public Transform point2;
	public Transform point;


	// Use this for initialization
	void Start ()
	{
		point = point1 ; 
	}
	
	void LateUpdate () 
	{
		transform.LookAt( point.transform);
	}


	public void ChangeDirection()
	{
		point = point2;

	}



}
