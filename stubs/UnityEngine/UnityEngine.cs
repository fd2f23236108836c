// Stand-in for the Unity engine, which is not rebuilt here. It holds the members that the scripts in
// src/ call, each doing its plain work, and the few that a host needs to play the engine's part:
// create objects, attach scripts, set input, run frames and deliver contacts. There is no physics,
// rendering or scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool dead => destroyed;

        static bool Gone(Object o) => o is null || o.dead;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj is not null) obj.destroyed = true;
        }

        // Copies the original's object, with each of its components, to the given position.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (var c in original.gameObject.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy.GetComponent<T>();
        }

        // The live components of type T on every object made so far.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.SelectMany(g => g.components).OfType<T>().Where(c => c != null).ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method, public or private, on each component, as the engine delivers
        // Start, Update and contacts.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList()) c.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool dead => base.dead || gameObject.dead;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string method, object value)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        // Nothing rotates, so the rotation is the identity and the directions are the world's axes.
        public Quaternion rotation => Quaternion.identity;
        public Vector3 up => new(0, 1, 0);
        public Vector3 right => new(1, 0, 0);
        public Vector3 forward => new(0, 0, 1);
    }

    // No physics runs: the velocity is kept and moves nothing.
    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Vector3 velocity { get; set; }
        public void MovePosition(Vector3 position) => this.position = position;
    }

    public class Rigidbody2D : Component { }

    public class Collider : Component { }

    // A contact with the object other.
    public class Collision(GameObject other)
    {
        public GameObject gameObject => other;
    }

    public class Collision2D(GameObject other)
    {
        public GameObject gameObject => other;
    }

    public class ParticleSystem : Component
    {
        // Plays from the start, as Unity's play on awake does by default.
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct ParticleCollisionEvent { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        // What Play was last asked, for a host to read or clear.
        public (string state, int layer, float normalizedTime)? played { get; set; }
        public void Play(string stateName, int layer, float normalizedTime) => played = (stateName, layer, normalizedTime);
    }

    public class SerializeField : Attribute { }

    public enum KeyCode { Space, B, E, F, LeftControl, UpArrow, LeftArrow, RightArrow }

    // The host sets the keys and axes; a key is down or up in the frame in which it changed.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        static HashSet<KeyCode> held = new(), heldBefore = new();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        public static void ResetInputAxes()
        {
            axes.Clear();
            held.Clear();
            heldBefore.Clear();
        }

        internal static void EndFrame() => heldBefore = new(held);
    }

    // The host runs frames for enabled scripts: Start once before a script's first Update, then Update, then the frame ends.
    public static class Frame
    {
        static readonly HashSet<MonoBehaviour> started = new();

        public static void Run(params GameObject[] objects)
        {
            var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => s != null && s.enabled).ToList();
            foreach (var s in scripts) if (started.Add(s)) s.Call("Start", null);
            foreach (var s in scripts) s.Call("Update", null);
            Input.EndFrame();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public record struct Vector2(float x, float y);

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new(0, 0, 0, 1);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new();

        // Invoke is a click: it calls each listener.
        public class ButtonClickedEvent
        {
            event Action clicked;
            public void AddListener(Action call) => clicked += call;
            public void Invoke() => clicked?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    // No scene files exist: loading records the build index and changes nothing else. The engine
    // starts in the first scene, build index 0.
    public static class SceneManager
    {
        static Scene active;
        public static void LoadScene(int sceneBuildIndex) => active = new Scene(sceneBuildIndex);
        public static Scene GetActiveScene() => active;
    }
}
