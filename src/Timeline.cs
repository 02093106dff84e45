/*
 * Runs a fixed-time schedule: a terrain fly-through broken by text cards on a black overlay, then
 * a sequence of cuts between the car, distant, front and chimney cameras, then closing titles and
 * quit. Each fixed step compares Time.fixedTime against every window independently. The bounds are
 * strict, so a step landing exactly on a boundary matches neither neighbour. Outside every window
 * nothing changes, and whatever flags were last set stay in force.
 */
using UnityEngine;

public class Timeline : MonoBehaviour {
    /// <summary>
    /// Every text object needs a GUIText, black needs a GUITexture, and each camera object needs a
    /// Camera, since the code reads those components directly.
    /// </summary>
    public GameObject groupnametext, codetext, threedtext, musictext, titletext1, titletext2, black,
        terraincamera, carcamera, distantcamera, frontcamera, chimneycamera;

	// Use this for initialization
    void Start ()
    {
        // Begins with only the terrain camera rendering and every card and the overlay hidden.
        groupnametext.guiText.enabled = false;
        codetext.guiText.enabled = false;
        threedtext.guiText.enabled = false;
        musictext.guiText.enabled = false;
        titletext1.guiText.enabled = false;
        titletext2.guiText.enabled = false;

        terraincamera.camera.enabled = true;
        carcamera.camera.enabled = false;

        black.guiTexture.enabled = false;

        distantcamera.camera.enabled = false;
        frontcamera.camera.enabled = false;
        chimneycamera.camera.enabled = false;
    }

    /// <summary>
    /// Moves the terrain camera one unit per second along z, since Time.deltaTime inside
    /// FixedUpdate gives the fixed step, and hides the black overlay, so calling it also ends any
    /// card shown before.
    /// </summary>
    void moveTerrainCamera()
    {
        Vector3 p = terraincamera.transform.position;
        p.z = p.z + Time.deltaTime;
        terraincamera.transform.position = p;

        black.guiTexture.enabled = false;
    }

    /// <summary>
    /// Speed rises linearly with time since start: speed is (fixedTime - start) / 2 units per
    /// second.
    /// </summary>
    void speedUpCamera(float start)
    {
        Vector3 p = terraincamera.transform.position;

        p.z = p.z + Time.deltaTime * (Time.fixedTime - start) / 2.0f;

        terraincamera.transform.position = p;

        black.guiTexture.enabled = false;
    }

	void FixedUpdate () {
	    if (Time.fixedTime < 4.603)
        {
            moveTerrainCamera();
        }

        // The terrain camera is not moved while a card shows, so the scene holds still behind the
        // overlay.
        if (Time.fixedTime > 4.603 && Time.fixedTime < 6)
        {
            black.guiTexture.enabled = true;
            groupnametext.guiText.enabled = true;
        }

        if (Time.fixedTime > 6 && Time.fixedTime < 8.923)
        {
            groupnametext.guiText.enabled = false;
            moveTerrainCamera();
        }

        if (Time.fixedTime > 8.923 && Time.fixedTime < 11)
        {
            black.guiTexture.enabled = true;
            codetext.guiText.enabled = true;
        }

        if (Time.fixedTime > 11 && Time.fixedTime < 18.149)
        {
            codetext.guiText.enabled = false;
            moveTerrainCamera();
        }

        if (Time.fixedTime > 18.149 && Time.fixedTime < 20)
        {
            black.guiTexture.enabled = true;
            threedtext.guiText.enabled = true;
        }

        // No window covers 20 to 21, so the card set at 18.149 stays visible until this window
        // hides it.
        if (Time.fixedTime > 21 && Time.fixedTime < 27.265)
        {
            threedtext.guiText.enabled = false;
            moveTerrainCamera();
        }

        if (Time.fixedTime > 27.265 && Time.fixedTime < 29)
        {
            black.guiTexture.enabled = true;
            musictext.guiText.enabled = true;
        }

        if (Time.fixedTime > 29 && Time.fixedTime < 36.209)
        {
            musictext.guiText.enabled = false;
            // With start 27, speed is already 1 at 29 s and reaches about 4.6 by 36.2 s,
            // accelerating into the titles.
            speedUpCamera(27);
        }

        if (Time.fixedTime > 36.209 && Time.fixedTime < 41)
        {
            black.guiTexture.enabled = true;
            titletext1.guiText.enabled = true;
        }

        // The second title line joins the first about two seconds later; both stay until 41.
        if (Time.fixedTime > 38.143 && Time.fixedTime < 41)
        {
            titletext2.guiText.enabled = true;
        }


        // At 41 s the view cuts to the car camera, matching the time the car begins emitting
        // smoke. moveTerrainCamera here clears the black overlay behind the titles, even though
        // the terrain camera is no longer rendering.
        if (Time.fixedTime > 41 && Time.fixedTime < 43.753)
        {
            titletext1.guiText.enabled = false;
            titletext2.guiText.enabled = false;

            carcamera.camera.enabled = true;
            terraincamera.camera.enabled = false;

            moveTerrainCamera();
        }


        // From here each window only disables the camera from the window before it and enables the
        // next one. The correct single active camera therefore depends on the windows being passed
        // in order, and reordering or removing one can leave two cameras enabled.
        if (Time.fixedTime > 43.753 && Time.fixedTime < 52.823)
        {
            carcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 52.823 && Time.fixedTime < 61.833)
        {
            carcamera.camera.enabled = true;
            distantcamera.camera.enabled = false;
        }

        if (Time.fixedTime > 61.833 && Time.fixedTime < 70.763)
        {
            carcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 70.763 && Time.fixedTime < 73.824)
        {
            carcamera.camera.enabled = true;
            distantcamera.camera.enabled = false;
        }

        if (Time.fixedTime > 73.824 && Time.fixedTime < 75.054)
        {
            carcamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 75.054 && Time.fixedTime< 78.051)
        {
            frontcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 78.051 && Time.fixedTime < 80.401)
        {
            distantcamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 80.401 && Time.fixedTime < 82.671)
        {
            carcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        if (Time.fixedTime > 82.671 && Time.fixedTime < 84.837)
        {
            chimneycamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 84.837 && Time.fixedTime < 87.243)
        {
            carcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 87.243 && Time.fixedTime < 89.257)
        {
            distantcamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }
     
        if (Time.fixedTime > 89.257 && Time.fixedTime < 93.484)
        {
            carcamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 93.287 && Time.fixedTime < 95.367)
        {
            frontcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        if (Time.fixedTime > 95.367 && Time.fixedTime < 97.457)
        {
            chimneycamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 97.457 && Time.fixedTime < 99.877)
        {
            carcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 99.877 && Time.fixedTime < 102.177)
        {
            distantcamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 102.177 && Time.fixedTime < 104.377)
        {
            frontcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        if (Time.fixedTime > 104.377 && Time.fixedTime < 106.637)
        {

            chimneycamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 106.637 && Time.fixedTime < 109.007)
        {
        
            carcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 109.007 && Time.fixedTime < 111.197)
        {
        
            distantcamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 111.197 && Time.fixedTime < 113.467)
        {
       
            frontcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 113.467 && Time.fixedTime < 115.677)
        {

            distantcamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 115.677 && Time.fixedTime < 117.997)
        {

            carcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        if (Time.fixedTime > 117.997 && Time.fixedTime < 120.267)
        {

            chimneycamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 120.267 && Time.fixedTime < 122.527)
        {

            frontcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 122.527 && Time.fixedTime < 124.647)
        {
 
            distantcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        if (Time.fixedTime > 124.647 && Time.fixedTime < 127.017)
        {
 
            chimneycamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 127.017 && Time.fixedTime < 129.217)
        {
      
            carcamera.camera.enabled = false;
            frontcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 129.217 && Time.fixedTime < 131.547)
        {

            frontcamera.camera.enabled = false;
            distantcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 131.547 && Time.fixedTime < 133.586)
        {

            distantcamera.camera.enabled = false;
            carcamera.camera.enabled = true;
        }

        if (Time.fixedTime > 133.586 && Time.fixedTime < 136.987)
        {

            carcamera.camera.enabled = false;
            chimneycamera.camera.enabled = true;
        }

        // Closing section: the terrain camera returns under the black overlay with the first title
        // line, and the second joins at 137.99.
        if (Time.fixedTime > 136.987 && Time.fixedTime < 141.113)
        {

            chimneycamera.camera.enabled = false;

            terraincamera.camera.enabled = true;

            black.guiTexture.enabled = true;
            titletext1.guiText.enabled = true;
        }

        if (Time.fixedTime > 137.99 && Time.fixedTime < 141.113)
        {
            titletext2.guiText.enabled = true;
        }
	
        // Ends the run once the last title window has passed.
        if (Time.fixedTime > 141.113)
        {
            Application.Quit();
        }
    }
}
