// A plain stand-in for the Unity engine, not the engine itself: only the members that src/ and the
// example call. Nothing is drawn: the scene, sounds and opened pages are printed as text, and the
// host runs the frames and reports contacts through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Gives an active copy named NAME(Clone) at that position, with copies of its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.components = original.components.Select(c => c.Clone(copy)).ToList();
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            Engine.objects.Remove(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    /// <summary>
    /// Belongs to the active scene from its making; a prefab is one kept inactive.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first active object of that name, else null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        internal Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Calls the method of that name after that much game time, while this object is in the scene.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    /// <summary>
    /// A sound's placeholder: its name only.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound " + clip.name + " volume " + AudioListener.volume);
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

        public static Vector2 up => new Vector2(0f, 1f);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime => timeScale / 60f;
    }

    /// <summary>
    /// The jump button and the mouse button go down together, in a frame that the host marks as a tap.
    /// </summary>
    public static class Input
    {
        internal static bool tap;

        public static bool GetButtonDown(string buttonName) => tap && buttonName == "Jump";

        public static bool GetMouseButtonDown(int button) => tap && button == 0;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>
    /// Kept in memory for as long as the game runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteKey(string key)
        {
            ints.Remove(key);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quitting = true;
        }
    }

    /// <summary>
    /// The engine's side that the host drives: it loads scenes, runs frames, reports contacts and
    /// prints the active scene.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Makes the objects of the scene of a build index, as the editor's scene holds them.
        /// </summary>
        public static Action<int> BuildScene;
        public static bool quitting;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;

        /// <summary>
        /// Starts the game afresh, with empty PlayerPrefs, at the scene of that build index.
        /// </summary>
        public static void Boot(int buildIndex)
        {
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            PlayerPrefs.ints.Clear();
            quitting = false;
            time = 0f;
            Load(buildIndex);
        }

        static void Load(int buildIndex)
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            SceneManager.pending = null;
            SceneManager.active = buildIndex;
            BuildScene(buildIndex);
        }

        /// <summary>
        /// One frame of 1/60 s: Start before a behaviour's first Update, Update, the bodies' motion,
        /// the Invokes that are due, then a scene that is waiting to load.
        /// </summary>
        public static void Frame(bool tap = false)
        {
            Input.tap = tap;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started))
            {
                Send(behaviour, "Update");
            }
            float deltaTime = Time.deltaTime;
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }
            time += deltaTime;
            foreach (var call in invokes.FindAll(c => c.time <= time))
            {
                invokes.Remove(call);
                if (!call.behaviour.gameObject.destroyed)
                {
                    Send(call.behaviour, call.method);
                }
            }
            Input.tap = false;
            if (SceneManager.pending is int next)
            {
                Load(next);
            }
        }

        /// <summary>
        /// Two objects with colliders touch: the behaviours of each get OnTriggerEnter2D with the
        /// other's Collider2D.
        /// </summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in a.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, "OnTriggerEnter2D", colliderB);
            }
            foreach (MonoBehaviour behaviour in b.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, "OnTriggerEnter2D", colliderA);
            }
        }

        /// <summary>
        /// Prints the build index, then each active object: its name, position, rotation once it
        /// has turned, and its text where it has one.
        /// </summary>
        public static void Render()
        {
            Console.WriteLine("scene " + SceneManager.active);
            foreach (GameObject o in objects.Where(o => o.activeSelf))
            {
                Transform t = o.transform;
                string rotation = t.eulerAngles.z != 0f ? " rotation " + t.eulerAngles : "";
                string text = o.GetComponent<UI.Text>() is UI.Text label ? " " + label.text : "";
                Console.WriteLine(o.name + " " + t.position + rotation + text);
            }
        }

        /// <summary>
        /// Calls an engine message by name, as Unity does, whether the script made it public or not.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>
    /// A load takes effect at the end of the frame, when the host's builder makes the new scene.
    /// </summary>
    public static class SceneManager
    {
        internal static int active;
        internal static int? pending;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }
    }
}
