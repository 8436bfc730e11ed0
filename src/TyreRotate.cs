/*
 * Spins this object about its local X axis at 100 degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class TyreRotate : MonoBehaviour {
    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(100 * Time.deltaTime, 0, 0);
    }
}
