/*
 * Moves the car forward along z in a loop, sways its camera around a fixed offset, and turns on
 * two smoke emitters at set times after start.
 */
using UnityEngine;

public class CarDrive : MonoBehaviour {
    public GameObject smoke, fingersmoke, carcamera;

    void Start ()
    {
        smoke.particleSystem.enableEmission = false;
        fingersmoke.particleSystem.enableEmission = false;
    }

    void FixedUpdate ()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

        Vector3 p = transform.position;
        // Advances one unit per second of simulated time; after a wrap, the run from -50 back past
        // -7 takes 43 seconds.
        p.z = p.z + Time.deltaTime;
        if (p.z > -7)
        {
            p.z = -50;
        }

        transform.position = p;

        Vector3 cp = carcamera.camera.transform.localPosition;

        // Local x swings between 5 and 7 and z between 9 and 11, at different rates, so the camera
        // traces a drifting loop rather than a circle.
        cp.x = Mathf.Sin(Time.fixedTime * 1.1f) + 6;
        cp.z = Mathf.Cos(Time.fixedTime * 1.3f) + 10;

        carcamera.camera.transform.localPosition = cp;

        if (Time.fixedTime > 41)
        {
            smoke.particleSystem.enableEmission = true;

            // Both values grow with time past 41 s: at 61 s lifetime is 1 and size is 0.5.
            smoke.particleSystem.startLifetime = (Time.fixedTime - 41.0f) / 20.0f;
            smoke.particleSystem.startSize = (Time.fixedTime - 41.0f) / 40.0f;
        }

        if (Time.fixedTime > 90)
        {
            fingersmoke.particleSystem.enableEmission = true;
        }
    }
}
