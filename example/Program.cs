// Does the Unity engine's part: builds the scene that the scripts expect, calls Start on each
// script, then FixedUpdate every fixed step of 0.02 s, paced to the clock, until a script quits.
// It stands in for the renderer by printing a line each time what is on screen changes.
using System.Diagnostics;
using System.Reflection;
using UnityEngine;

var scene = Engine.Load();
var clock = Stopwatch.StartNew();
string shown = "";
while (!Application.quitCalled)
{
    // A key pressed in the terminal is held for the next frame only, which runs one fixed step.
    Engine.Step(scene, !Console.IsInputRedirected && Console.KeyAvailable ? (KeyCode)char.ToLower(Console.ReadKey(true).KeyChar) : KeyCode.None);
    var screen = Engine.Shown(scene).ToList();
    string now = string.Join(", ", screen.Select(o => o.name));
    if (now != shown)
    {
        Console.WriteLine($"{Time.fixedTime,7:F2} s  " + string.Join("; ", screen.Select(Engine.Describe)));
        shown = now;
    }
    TimeSpan ahead = TimeSpan.FromSeconds(Time.fixedTime) - clock.Elapsed;
    if (ahead > TimeSpan.Zero)
    {
        Thread.Sleep(ahead);
    }
}
Console.WriteLine($"{Time.fixedTime,7:F2} s  Application.Quit");

public static class Engine
{
    static int steps;

    // Builds the scene, starts its clock at 0 and calls Start on every script once.
    public static List<GameObject> Load()
    {
        Time.fixedTime = 0;
        Application.quitCalled = false;
        steps = 0;
        var scene = new List<GameObject>();
        GameObject Add(string name, float x, float y, float z, params Type[] components)
        {
            var o = new GameObject(name, components);
            o.transform.position = new Vector3(x, y, z);
            scene.Add(o);
            return o;
        }

        var car = Add("car", 0, 0.5f, -50, typeof(CarDrive)).GetComponent<CarDrive>();
        car.carcamera = Add("carcamera", 6, 3, 10, typeof(Camera));
        car.carcamera.transform.parent = car.transform;
        car.smoke = Add("smoke", 30, 14, -20, typeof(ParticleSystem));
        car.fingersmoke = Add("fingersmoke", -10, 6, -30, typeof(ParticleSystem));

        var film = Add("timeline", 0, 0, 0, typeof(Timeline)).GetComponent<Timeline>();
        film.groupnametext = Add("groupnametext", 0.5f, 0.5f, 0, typeof(GUIText));
        film.codetext = Add("codetext", 0.5f, 0.5f, 0, typeof(GUIText));
        film.threedtext = Add("threedtext", 0.5f, 0.5f, 0, typeof(GUIText));
        film.musictext = Add("musictext", 0.5f, 0.5f, 0, typeof(GUIText));
        film.titletext1 = Add("titletext1", 0.5f, 0.6f, 0, typeof(GUIText));
        film.titletext2 = Add("titletext2", 0.5f, 0.4f, 0, typeof(GUIText));
        film.black = Add("black", 0, 0, 0, typeof(GUITexture));
        film.terraincamera = Add("terraincamera", 0, 40, -250, typeof(Camera));
        film.carcamera = car.carcamera;
        film.distantcamera = Add("distantcamera", -60, 20, -30, typeof(Camera), typeof(DCamera));
        film.frontcamera = Add("frontcamera", 0, 2, -5, typeof(Camera));
        film.chimneycamera = Add("chimneycamera", 30, 12, -15, typeof(Camera), typeof(RotateChimneyCamera));
        film.chimneycamera.GetComponent<RotateChimneyCamera>().target = Add("chimney", 30, 12, -20);

        Call(scene, "Start");
        return scene;
    }

    // One frame, with the key that the keyboard holds in it, running one fixed step.
    public static void Step(List<GameObject> scene, KeyCode key)
    {
        Input.Frame(key);
        Time.deltaTime = 0.02f;
        Time.fixedTime = ++steps * 0.02f;
        Call(scene, "FixedUpdate");
    }

    static void Call(List<GameObject> scene, string method)
    {
        foreach (var script in scene.SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    // What is on screen: the cameras, captions and overlay that are on, and the emitting smoke.
    public static IEnumerable<GameObject> Shown(List<GameObject> scene) =>
        scene.Where(o => o.camera?.enabled ?? o.guiText?.enabled ?? o.guiTexture?.enabled ?? o.particleSystem?.enableEmission ?? false);

    public static string Describe(GameObject o) =>
        o.camera != null ? $"{o.name} at {o.transform.position} facing {o.transform.forward}"
        : o.particleSystem != null ? $"{o.name} (lifetime {o.particleSystem.startLifetime:F2}, size {o.particleSystem.startSize:F2})"
        : o.name;
}
