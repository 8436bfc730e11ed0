using UnityEngine;

public class ArrowFalse : MonoBehaviour {
	public	GameObject getarrow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other )
	{
		// Any trigger hides the arrow, since no tag is checked.
		getarrow.SetActive (false);
		
	}

}
