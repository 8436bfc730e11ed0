/*
 * Tints this object's renderer back and forth between colorStart and colorEnd, taking duration
 * seconds for each sweep.
 */
using UnityEngine;

public class ColorLerping : MonoBehaviour
{
	public Renderer rend;
	public Color colorStart = Color.red;
	public Color colorEnd = Color.green;
	public float duration = 1.0F;

	void Start() {
		rend = GetComponent<Renderer>();
	}

	void Update() {
		// PingPong makes t rise from 0 to 1 and fall back; with duration 1, Time.time 1.5 gives t
		// 0.5.
		float t = Mathf.PingPong(Time.time, duration) / duration;
		rend.material.color = Color.Lerp(colorStart, colorEnd, t);
	}
}
