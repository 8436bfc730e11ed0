using UnityEngine;

public class MovePassengerOut : MonoBehaviour {
	public float speed;
	/// <summary>
	/// Lifetimes in seconds, so passengers walking out leave at different times.
	/// </summary>
	private float[] del= new float[]{3f,3.6f,4.8f};

	// Use this for initialization
	void Start () {
		
		// The integer Random.Range excludes its upper bound, so it picks index 0 to 2.
		Destroy( this.gameObject ,del[Random.Range(0,del.Length)]);
	}

	// Update is called once per frame
	void Update () {
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		transform.position += direction * Time.deltaTime * speed;
	
	}

}
