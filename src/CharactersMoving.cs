using UnityEngine;

public class CharactersMoving : MonoBehaviour {
	// a controller-based character movement (serves for both human markers and characters
	
	public bool isMoving = false;
	// where does this humancube want to go
	public Transform target;

	private CharacterController cc;

	private Transform myself;
	public float speed;
	
	// Use this for initialization
	void Start () {
		// assign self to position for clarification
		
		myself = transform;
		
		cc = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		// set the movement of the character to be the walking animation
		if (isMoving==true) {
			animation.Play ("walk");

			Vector3 difference = target.transform.position - myself.position;
			difference = difference.normalized * speed;
			
			cc.Move (difference * Time.deltaTime);
		}
	}
	
	void StartMoving() {
	}
	
	// for when you use a bus and it kills the person that is moving
	void OnControllerColliderHit(ControllerColliderHit hit) {
		if (hit.collider.tag == "Player") {
			Destroy (this.gameObject);
		}
	}
}
