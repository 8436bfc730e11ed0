using UnityEngine;

public class SwarmCenter : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
		// A random starting yaw keeps several swarms from turning in step.
		transform.Rotate (new Vector3 (0, Random.Range (0.0f, 360.0f), 0));
	}
	
	// Update is called once per frame
	void Update () {
		// Yaw turns at speed degrees per second, whatever the frame rate.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
