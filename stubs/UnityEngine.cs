// Stand-in for the Unity engine's objects, frame loop, input, time and log, written from this
// project's calls; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Only this bool conversion treats a destroyed object as gone; == and != are not
        /// overloaded, so a destroyed object still differs from null, unlike in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.destroys.Add((obj, Engine.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is Behaviour behaviour && activeInHierarchy)
            {
                behaviour.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, and reactivating calls OnEnable again but Awake
        /// only once; Unity also calls OnDisable when an object goes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Activate();
            }
        }

        void Activate()
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToList())
            {
                behaviour.Wake();
            }
            foreach (var child in transform.children.Where(child => child.gameObject.activeSelf).ToList())
            {
                child.gameObject.Activate();
            }
        }

        /// <summary>
        /// A message that nothing handles passes silently here, while Unity's SendMessage by
        /// default requires a receiver and logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        internal void Remove()
        {
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
            foreach (var component in components)
            {
                component.destroyed = true;
            }
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (var current = transform; current != null; current = current.parent)
            {
                var found = current.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool turnedOn = value && !isEnabled;
                isEnabled = value;
                if (turnedOn && awake && gameObject.activeInHierarchy)
                {
                    Call("OnEnable");
                }
            }
        }

        internal bool running => isEnabled && !destroyed && gameObject.activeInHierarchy;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (isEnabled)
            {
                Call("OnEnable");
            }
        }

        internal void Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Coroutines belong to the engine here, so they keep running after their object is
            // deactivated or destroyed; Unity stops them then.
            var coroutine = new Engine.Coroutine { routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Advance(coroutine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = new Quaternion(0, 0, 0, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = worldPosition - position;
            forward.Normalize();
            rotation = Quaternion.Euler(-MathF.Asin(forward.y) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine: runs frames of the scene built with new GameObject and clears it.
    /// </summary>
    public static class Engine
    {
        internal class Coroutine
        {
            internal IEnumerator routine;
            internal double resumeAt;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        static int frameCount;

        public static void RunFrame(float dt)
        {
            frameCount++;
            time += dt;
            Time.deltaTime = dt;
            foreach (var behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                if (behaviour.running)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            Send("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.frame < frameCount && time >= coroutine.resumeAt)
                {
                    Advance(coroutine);
                }
            }
            // Physics steps once per frame with that frame's dt, after Update and coroutines;
            // Unity steps at a fixed timestep, zero or more times per frame, before Update.
            Physics.Step(dt);
            Send("LateUpdate");
            foreach (var due in destroys.Where(due => due.at <= time).ToList())
            {
                destroys.Remove(due);
                (due.target as GameObject)?.Remove();
                // A destroyed component is only flagged and stays in its object's list, so
                // GetComponent can still return it; Unity removes it.
                due.target.destroyed = true;
            }
            Input.EndFrame();
        }

        public static void Clear()
        {
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            Physics.contacts.Clear();
            Input.keys.Clear();
            Input.mouseButton = false;
            Input.EndFrame();
            time = 0;
        }

        static List<Behaviour> Behaviours()
        {
            return objects.SelectMany(obj => obj.components.OfType<Behaviour>()).ToList();
        }

        static void Send(string methodName)
        {
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.running)
                {
                    behaviour.Call(methodName);
                }
            }
        }

        internal static void Advance(Coroutine coroutine)
        {
            coroutine.frame = frameCount;
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow
    }

    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();
        public static bool mouseButton;
        public static Vector3 mousePosition;
        static HashSet<string> lastKeys = new HashSet<string>();
        static bool lastMouseButton;

        public static float GetAxisRaw(string axisName)
        {
            // Any axis name other than Horizontal reads the up and down keys here; Unity throws
            // for an axis missing from its input settings.
            return axisName == "Horizontal" ? Held("right") - Held("left") : Held("up") - Held("down");
        }

        static int Held(string name)
        {
            return keys.Contains(name) ? 1 : 0;
        }

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return GetKey(key == KeyCode.UpArrow ? "up" : "down");
        }

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name) && !lastKeys.Contains(name);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // The button number is ignored, so every button reads the single mouseButton flag;
            // Unity tracks each button separately.
            return mouseButton && !lastMouseButton;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseButton && lastMouseButton;
        }

        internal static void EndFrame()
        {
            lastKeys = new HashSet<string>(keys);
            lastMouseButton = mouseButton;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The types are dropped, so AddComponent adds no required components here, while Unity
        /// adds the listed components along with it.
        /// </summary>
        public RequireComponent(Type requiredComponent, Type requiredComponent2 = null, Type requiredComponent3 = null)
        {
        }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        event Action listeners;

        public void AddListener(Action call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.Rendering
{
}
