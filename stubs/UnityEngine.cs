// Stand-in for the Unity engine: only the members the scripts call and what a host needs to build and run
// a scene. PlayerLoop is the stand-in's own: Unity's player loop is not public.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Audio
{
}

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal N.Vector3 n => new N.Vector3(x, y, z);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);

        // Turns the direction, lerps the length.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            N.Vector3 axis = N.Vector3.Cross(a.n, b.n);
            if (axis.LengthSquared() < 1e-12f)
            {
                return a + (b - a) * t;
            }
            float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(N.Vector3.Normalize(a.n), N.Vector3.Normalize(b.n)), -1, 1));
            N.Vector3 dir = N.Vector3.Transform(N.Vector3.Normalize(a.n), N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * t));
            return new Vector3(dir * Mathf.Lerp(a.n.Length(), b.n.Length(), t));
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        internal Quaternion(N.Quaternion q) => (x, y, z, w) = (q.X, q.Y, q.Z, q.W);

        internal N.Quaternion n => new N.Quaternion(x, y, z, w);
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
        public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, q.n));
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.n, b.n, Math.Clamp(t, 0, 1)));

        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 z = N.Vector3.Normalize(forward.n);
            N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(Vector3.up.n, z));
            N.Vector3 y = N.Vector3.Cross(z, x);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Log(message);
    }

    public enum KeyCode
    {
        K,
        Space
    }

    public static class Input
    {
        internal static readonly HashSet<string> down = new();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        // The stand-in's own: holds a key or button ("Fire1", "K", "Space") down for the next frame only.
        public static void Press(string name) => down.Add(name);
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>
        /// Unlike Unity, the copy is always active, even when the original is inactive, and no
        /// Awake is called on its components.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject ?? (original as Component).gameObject;
            GameObject clone = new GameObject(from.name + "(Clone)") { tag = from.tag };
            clone.components.Clear();
            foreach (Component c in from.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            int i = from.components.IndexOf(original as Component);
            return (T)(i < 0 ? (Object)clone : clone.components[i]);
        }

        /// <summary>
        /// This casts to GameObject, so passing a component throws here, whereas Unity's Destroy
        /// also accepts a component and removes only that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.destroys.Add(((GameObject)obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public virtual void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => PlayerLoop.scene.Find(g => g.activeSelf && g.name == name);

        public virtual T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unlike Unity, a message that no component handles is ignored silently instead of logging
        /// an error.
        /// </summary>
        public virtual void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public virtual T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// With no parents in this stub, local values are the world ones, whereas in Unity they are
        /// relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 forward => rotation * Vector3.forward;
        public virtual Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public virtual void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Unity's default: a force over one 0.02 s physics step on a mass of 1.
        public virtual void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class Collider : Component
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public virtual void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        // The state last played, for the host to read.
        public string state { get; private set; }
        public virtual void Play(string stateName) => state = stateName;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        public virtual void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                PlayerLoop.routines.Add((this, routine, Time.time + wait, PlayerLoop.frame));
            }
        }

        /// <summary>
        /// GetMethod without binding flags sees only public methods, so a private Start, Update or
        /// message handler, which Unity would call, is skipped here.
        /// </summary>
        internal object Call(string method, params object[] args) => GetType().GetMethod(method)?.Invoke(this, args);
    }

    // The stand-in's own player loop: Run plays one frame in Unity's order.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> scene = new();
        internal static readonly List<(MonoBehaviour script, IEnumerator routine, float at, int frame)> routines = new();
        internal static readonly List<(GameObject gameObject, float at)> destroys = new();
        static readonly HashSet<MonoBehaviour> started = new();
        internal static int frame;

        public static void Run(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            foreach (MonoBehaviour script in Scripts())
            {
                if (started.Add(script) && script.Call("Start") is IEnumerator routine)
                {
                    script.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call("Update");
            }
            foreach (var r in routines.ToArray())
            {
                if (r.frame < frame && Time.time >= r.at && scene.Contains(r.script.gameObject) && r.script.gameObject.activeSelf)
                {
                    routines.Remove(r);
                    r.script.StartCoroutine(r.routine);
                }
            }
            foreach (Rigidbody body in Active().SelectMany(g => g.components.OfType<Rigidbody>()))
            {
                // Only velocity moves bodies here, with no gravity, drag or collisions, unlike a
                // Unity Rigidbody, which falls under gravity by default.
                body.transform.position += body.velocity * deltaTime;
            }
            foreach (var d in destroys.ToArray())
            {
                if (Time.time >= d.at)
                {
                    destroys.Remove(d);
                    scene.Remove(d.gameObject);
                }
            }
            Input.down.Clear();
        }

        // A new game: an empty scene, the clock at 0.
        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            destroys.Clear();
            Time.time = 0;
        }

        static IEnumerable<GameObject> Active() => scene.Where(g => g.activeSelf);

        static MonoBehaviour[] Scripts() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
    }
}
