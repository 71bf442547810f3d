// Stand-in for the Unity engine, which hosts these scripts and cannot run here: only the members
// that the scripts and the example call, under Unity's names. No renderer, no physics engine and
// no scenes; the example builds the levels, runs the frames and moves the bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public string name;

        public static void Destroy(Object obj)
        {
            // Only a game object is taken out, and at once; Unity also destroys components, and
            // does so after the current Update loop.
            scene.Remove(obj as GameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }

        public static implicit operator bool(Object obj)
        {
            return !(obj is null) && scene.Contains(obj as GameObject ?? ((Component)obj).gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => this.gameObject.transform;

        public string tag => this.gameObject.tag;

        public Animation animation => this.gameObject.GetComponent<Animation>();

        public Rigidbody2D rigidbody2D => this.gameObject.GetComponent<Rigidbody2D>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        // Calls the method on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // Only public methods are found and a missing receiver is skipped quietly; Unity's
            // SendMessage also reaches non-public methods and by default logs an error when
            // nothing receives it.
            foreach (var component in this.components.ToArray())
                component.GetType().GetMethod(methodName)?.Invoke(component, value == null ? null : new[] { value });
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(g => g.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            this.position = new Vector3(this.position.x + translation.x, this.position.y + translation.y, this.position.z + translation.z);
        }
    }

    public struct Vector2
    {
        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;

        public float mass = 1;

        public Vector2 velocity;

        // Only impulses are given: the velocity changes at once.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            this.velocity = new Vector2(this.velocity.x + force.x / this.mass, this.velocity.y + force.y / this.mass);
        }
    }

    public class Animation : Component
    {
        // Stand-in: the clip last started.
        public string playing;

        public void Play(string animation)
        {
            this.playing = animation;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Collider2D : Component
    {
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Stationary
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        // Stand-in: the keys down this frame.
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();

        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; in Unity it is the time the last frame took.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory for this run only, whereas Unity saves PlayerPrefs between runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        // Stand-in: the level asked for, and whether Quit was called.
        public static string levelToLoad;

        public static bool quitting;

        public static void LoadLevel(string name)
        {
            // Only records the name; Unity's LoadLevel loads the level itself.
            levelToLoad = name;
        }

        public static void Quit()
        {
            quitting = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
