// A plain stand-in for the Unity engine, which these machines lack: only the members that the
// scripts in src/ and the start in example/ call, doing their work in plain C#.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => this * (1 / magnitude);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Time
    {
        // The engine sets both before each fixed step: the step's time and its length, in seconds.
        public static float fixedTime, deltaTime;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        // The key held in the current frame, and the one held in the frame before it.
        static KeyCode held, before;

        // The engine calls this at the start of each frame, whether or not the frame runs a fixed step.
        public static void Frame(KeyCode key)
        {
            before = held;
            held = key;
        }

        public static bool GetKey(KeyCode key) => key == held;
        public static bool GetKeyDown(KeyCode key) => key == held && key != before;
    }

    public static class Application
    {
        public static bool quitCalled;

        public static void Quit() => quitCalled = true;
    }

    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = new Transform();
            foreach (var c in types.Select(Activator.CreateInstance).Prepend(transform).Cast<Component>())
            {
                c.gameObject = this;
                components.Add(c);
            }
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Camera camera => gameObject.camera;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }
    public class Camera : Behaviour { }
    public class GUIText : Behaviour { }
    public class GUITexture : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startLifetime = 5, startSize = 1;
    }

    public class Transform : Component
    {
        static readonly Vector3[] unit = { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) };

        public Transform parent;
        public Vector3 localPosition;

        // The rotation, as this transform's right, up and forward axes in its parent's space.
        Vector3[] axes = (Vector3[])unit.Clone();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.World(localPosition);
            set => localPosition = parent == null ? value : parent.Local(value - parent.position);
        }

        public Vector3 forward => World(unit[2]);

        // Turns a direction from this transform's space into world space, and back.
        Vector3 World(Vector3 v)
        {
            Vector3 d = axes[0] * v.x + axes[1] * v.y + axes[2] * v.z;
            return parent == null ? d : parent.World(d);
        }

        Vector3 Local(Vector3 d) => new Vector3(Vector3.Dot(d, World(unit[0])), Vector3.Dot(d, World(unit[1])), Vector3.Dot(d, World(unit[2])));

        // Euler degrees about the own axes, z, then x, then y: the same as turning about y, then
        // the turned x, then the turned z.
        public void Rotate(float x, float y, float z)
        {
            Turn(1, y);
            Turn(0, x);
            Turn(2, z);
        }

        // Turns all axes about own axis i, by Rodrigues' rotation formula.
        void Turn(int i, float degrees)
        {
            Vector3 k = axes[i];
            float c = (float)Math.Cos(degrees * Math.PI / 180), s = (float)Math.Sin(degrees * Math.PI / 180);
            for (int j = 0; j < 3; j++)
            {
                axes[j] = axes[j] * c + Vector3.Cross(k, axes[j]) * s + k * (Vector3.Dot(k, axes[j]) * (1 - c));
            }
        }

        public void LookAt(Vector3 point)
        {
            Vector3 f = (point - position).normalized, r = Vector3.Cross(unit[1], f).normalized;
            axes = new[] { r, Vector3.Cross(f, r), f }.Select(d => parent == null ? d : parent.Local(d)).ToArray();
        }
    }
}
