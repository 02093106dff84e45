/*
 * Orbits this camera around a target at radius 5 while keeping it aimed at the target.
 */
using UnityEngine;

public class RotateChimneyCamera : MonoBehaviour {
    public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
        Vector3 p = target.transform.position;

        // One orbit takes 2π/0.8, about 7.85 seconds; height stays at the target's y.
        p.x = target.transform.position.x + Mathf.Sin(Time.fixedTime * 0.8f) * 5.0f;
        p.z = target.transform.position.z + Mathf.Cos(Time.fixedTime * 0.8f) * 5.0f; 

        // Aims before the move below, so each step looks from the previous position.
        camera.transform.LookAt(target.transform.position);

        transform.position = p;
	}
}
