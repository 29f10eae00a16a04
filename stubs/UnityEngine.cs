// Stand-in for the Unity engine (UnityEngine): the objects, components, maths and services that the
// game's scripts, the example and the tests call, written from those callers. It is not Unity: no
// renderer, no physics beyond box triggers, no NavMesh and no scenes. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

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

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns +z to face forward with y up: a turn about y (yaw), then about x (pitch).</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0f)
                return identity;
            float yaw = MathF.Atan2(forward.x, forward.z) / 2, pitch = -MathF.Asin(forward.y / length) / 2;
            float sy = MathF.Sin(yaw), cy = MathF.Cos(yaw), sx = MathF.Sin(pitch), cx = MathF.Cos(pitch);
            return new Quaternion(cy * sx, sy * cx, -sy * sx, cy * cx);
        }

        /// <summary>Blends along the shorter way and normalises; t is clamped to 0..1.</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
                                   a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>Rotates v by the inverse of this rotation: from world axes into this frame's axes.</summary>
        internal Vector3 InverseRotate(Vector3 v)
        {
            float qx = -x, qy = -y, qz = -z;
            float tx = 2 * (qy * v.z - qz * v.y), ty = 2 * (qz * v.x - qx * v.z), tz = 2 * (qx * v.y - qy * v.x);
            return new Vector3(v.x + w * tx + qy * tz - qz * ty, v.y + w * ty + qz * tx - qx * tz, v.z + w * tz + qx * ty - qy * tx);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    public static class Time
    {
        /// <summary>The fixed frame step: 90 frames a second.</summary>
        public const float deltaTime = 1f / 90f;
        internal static double now;
    }

    public static class Random
    {
        static System.Random draws = new System.Random();

        public static void InitState(int seed) => draws = new System.Random(seed);

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => min >= max ? min : draws.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public enum KeyCode { C, E, I, L, O, P, Q, R, S, T, U, W, X, Y }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>The host holds a key down or lets it go.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
                held.Add(key);
            else
                held.Remove(key);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal int buildIndex;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform(this);
            all.Add(this);
        }

        public bool activeSelf => active;

        /// <summary>False when this object or any parent is inactive.</summary>
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Finds only objects that are active in the hierarchy.</summary>
        public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);
    }

    /// <summary>
    /// Holds the position relative to the parent, so a child keeps its place when parented and moves
    /// with its parent afterwards. Rotation is kept as it is set and is not passed on to children.
    /// </summary>
    public class Transform
    {
        Transform parentTransform;
        Vector3 local;

        internal Transform(GameObject owner) => gameObject = owner;

        public GameObject gameObject { get; }
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string name => gameObject.name;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; Engine resumes it later.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>A trigger box of size around the object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
    }

    public class AudioClip
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays from Play until Stop, or until its clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        double? playedAt;

        public AudioClip clip;

        public bool isPlaying => clip != null && playedAt != null && Time.now - playedAt < clip.length;

        public void Play() => playedAt = Time.now;

        public void Stop() => playedAt = null;
    }

    /// <summary>A perspective camera with a 60° view; z of a viewport point is the distance in front.</summary>
    public class Camera : Behaviour
    {
        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            var seen = transform.rotation.InverseRotate(point - transform.position);
            float spread = seen.z * MathF.Tan(MathF.PI / 6);
            return new Vector3(0.5f + seen.x / spread / 2, 0.5f + seen.y / spread / 2, seen.z);
        }
    }
}
