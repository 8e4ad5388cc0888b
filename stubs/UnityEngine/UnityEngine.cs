// A stand-in for the Unity engine: only the members that the scripts and the example program call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return a + -b; }
        public static Vector3 operator -(Vector3 a) { return -1 * a; }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }
        public static float Distance(Vector3 a, Vector3 b) {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + Math.Clamp(t, 0f, 1f) * (b - a); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public class Object {
        /// <summary>
        /// This stub removes the object from the scene at once and ignores a component. Unity
        /// instead delays destruction until after the current Update loop and can destroy
        /// components.
        /// </summary>
        public static void Destroy(Object obj) { GameObject.scene.Remove(obj as GameObject); }
    }

    public class GameObject : Object {
        // The objects of the loaded scene, in the order they were made.
        public static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        /// <summary>
        /// This stub leaves a new object's tag null, where Unity gives it Untagged.
        /// </summary>
        public string tag;
        public Transform transform;
        public GameObject() {
            transform = AddComponent<Transform>();
            scene.Add(this);
        }
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public bool CompareTag(string tag) { return this.tag == tag; }
        public void SendMessage(string name, object value = null) {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>()) {
                MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
    }

    public class Transform : Component {
        public Vector3 position;
        /// <summary>
        /// This stub lets lossyScale be set, where Unity's lossyScale is read-only.
        /// </summary>
        public Vector3 lossyScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component {
        public static void print(object message) { Console.WriteLine(message); }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component {
        public bool useGravity = true;
        public Vector3 velocity;
        // On a mass of 1. A force acts over the next physics step, however many frames add it before that step.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity = velocity + (mode == ForceMode.Force ? Time.fixedDeltaTime : 1) * force; }
    }

    public class Collider : Component { }

    public class GUIText : Component {
        public string text;
    }

    public static class Input {
        // The buttons held in the current frame.
        public static HashSet<string> held = new HashSet<string>();
        /// <summary>
        /// This stub returns false for a button name that is not set up, where Unity throws.
        /// </summary>
        public static bool GetButton(string name) { return held.Contains(name); }
    }

    public static class Time {
        public static float deltaTime, fixedDeltaTime = 0.02f;
    }

    public static class Application {
        // The level to load after this frame; the last call stands.
        public static string loadedLevelName;
        public static void LoadLevel(string name) { loadedLevelName = name; }
    }
}
