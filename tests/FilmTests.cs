/*
 * Drives the film scene from example/'s Engine with Engine.Step alone, without the clock pacing or
 * terminal keys, and checks at chosen fixed times which objects Engine.Shown reports, how the car,
 * cameras and smoke have moved, and when Application.quitCalled turns true.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the engine's time, keys and quit are static: each test builds a fresh scene at
// time 0 with example/'s own builder and advances it with its own fixed step.
public class FilmTests
{
    /// <summary>
    /// Load also clears Application.quitCalled and Engine's step counter, so a quit or steps from
    /// one test never carry into the next.
    /// </summary>
    readonly List<GameObject> scene = Engine.Load();

    /// <summary>
    /// Single throws on no match or on two objects with one name, so a renamed or duplicated object
    /// fails the test at once.
    /// </summary>
    GameObject Get(string name) => scene.Single(o => o.name == name);

    /// <summary>
    /// Names come in the order Load added the objects, which is why expected arrays list "black"
    /// before "terraincamera".
    /// </summary>
    string[] Shown() => Engine.Shown(scene).Select(o => o.name).ToArray();

    void RunTo(double time)
    {
        // The check comes before each step, so a time already reached runs no step; otherwise it
        // stops at the first 0.02 s step at or past the target, about 250 steps for RunTo(5).
        while (Time.fixedTime < time)
        {
            Engine.Step(scene, KeyCode.None);
        }
    }

    [Fact]
    public void FilmShowsCaptionsCutsToTheCarClosesWithTitlesAndQuits()
    {
        Assert.Equal(new[] { "terraincamera" }, Shown());
        RunTo(5);
        Assert.Equal(new[] { "groupnametext", "black", "terraincamera" }, Shown());
        RunTo(42);
        Assert.Equal(new[] { "carcamera", "smoke" }, Shown());
        RunTo(139);
        Assert.Equal(new[] { "smoke", "fingersmoke", "titletext1", "titletext2", "black", "terraincamera" }, Shown());
        // The film must quit on exactly the step after the first one at or past 141.09 s.
        RunTo(141.09);
        Assert.False(Application.quitCalled);
        Engine.Step(scene, KeyCode.None);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void CarCreepsAndLoopsItsCameraOrbitsAndSmokeStartsOnCue()
    {
        Transform car = Get("car").transform, camera = Get("carcamera").transform;
        ParticleSystem smoke = Get("smoke").particleSystem, fingersmoke = Get("fingersmoke").particleSystem;
        RunTo(10);
        Assert.Equal(-40, car.position.z, 0.01f);
        // Time.fixedTime here is the time of the last step run, so the orbit offsets are checked
        // against that step.
        Assert.Equal(System.Math.Sin(1.1 * Time.fixedTime) + 6, camera.localPosition.x, 0.001);
        Assert.Equal(System.Math.Cos(1.3 * Time.fixedTime) + 10, camera.localPosition.z, 0.001);
        RunTo(40.9);
        Assert.False(smoke.enableEmission);
        RunTo(43.1);
        Assert.True(smoke.enableEmission);
        Assert.InRange(car.position.z, -50, -49.8f);
        RunTo(61);
        Assert.Equal(1, smoke.startLifetime, 0.002f);
        Assert.Equal(0.5f, smoke.startSize, 0.001f);
        RunTo(89.9);
        Assert.False(fingersmoke.enableEmission);
        RunTo(90.1);
        Assert.True(fingersmoke.enableEmission);
    }

    [Fact]
    public void EscapeQuits()
    {
        Engine.Step(scene, KeyCode.None);
        Assert.False(Application.quitCalled);
        Engine.Step(scene, KeyCode.Escape);
        Assert.True(Application.quitCalled);

        // Frames outpace fixed steps: Escape goes down in a frame that runs none, and is still
        // held in the next frame, which runs one.
        Application.quitCalled = false;
        Engine.Step(scene, KeyCode.None);
        // A frame with no fixed step: the following Step holds Escape again, so GetKeyDown is
        // false and only GetKey still sees it.
        Input.Frame(KeyCode.Escape);
        Engine.Step(scene, KeyCode.Escape);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void ChimneyCameraCirclesItsTargetAndFacesIt()
    {
        Transform camera = Get("chimneycamera").transform, target = Get("chimney").transform;
        for (int n = 0; n < 400; n++)
        {
            Engine.Step(scene, KeyCode.None);
            Vector3 d = target.position - camera.position;
            // The chimney sits 5 units behind the camera's start, (30, 12, -15) against (30, 12,
            // -20), and must stay that far away at the same height.
            Assert.Equal(5, new Vector3(d.x, 0, d.z).magnitude, 0.001f);
            Assert.Equal(0, d.y, 0.001f);
            Assert.InRange(Vector3.Dot(camera.forward, d.normalized), 0.999f, 1.001f);
        }
    }

    [Fact]
    public void SwayingCameraTurnsALittleEveryStep()
    {
        Transform camera = Get("distantcamera").transform;
        for (int n = 0; n < 400; n++)
        {
            Vector3 before = camera.forward;
            Engine.Step(scene, KeyCode.None);
            Assert.InRange((camera.forward - before).magnitude, 0.001f, 0.01f);
        }
    }

    [Fact]
    public void ScheduleHoldsTheThirdCaptionSpeedsUpAndKeepsOneShotCameraOn()
    {
        RunTo(20.5);
        Assert.True(Get("threedtext").guiText.enabled);
        RunTo(21.5);
        Assert.False(Get("threedtext").guiText.enabled);

        Transform terrain = Get("terraincamera").transform;
        RunTo(35);
        float z = terrain.position.z;
        Engine.Step(scene, KeyCode.None);
        // At 35 s the terrain camera gains 0.08 in z per step, 4 units per second.
        Assert.Equal(4 * 0.02f, terrain.position.z - z, 0.002f);

        string[] shots = { "carcamera", "distantcamera", "frontcamera", "chimneycamera" };
        RunTo(41.01);
        while (Time.fixedTime < 136.98)
        {
            // Exactly one shot camera is on in every step of this span.
            Assert.Single(shots, name => Get(name).camera.enabled);
            Engine.Step(scene, KeyCode.None);
        }
    }
}
