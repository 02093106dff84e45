/*
 * Sways this object's view by small sine and cosine rotations each fixed step.
 */
using UnityEngine;

public class DCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate ()
    {
        // Angles are in degrees per step and alternate sign over time, so the sway oscillates
        // rather than spinning.
        transform.Rotate(Mathf.Sin(Time.fixedTime) / 8,
                         Mathf.Cos(Time.fixedTime) / 9, 
                         0.0f);
    }
}
