/*
 * Pressing Return saves a screenshot at three times resolution, numbered by a counter kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour {
	private int m = 0;

	void Start () {
		
	}
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Return)) {
			
			
			Application.CaptureScreenshot ("transport"+PlayerPrefs.GetInt("Screen")+".png" ,3);
			PlayerPrefs.SetInt("Screen",PlayerPrefs.GetInt("Screen")+1);
		}
		
		
	}
}
