// Stand-in for the Unity engine: a plain replacement with only the members that src/ calls, and
// Engine, which does the engine's part for the console host and the tests. Nothing is rendered,
// no physics runs and a child's transform does not follow its parent; what a player would notice
// (a clip played, a URL opened, a scene loaded, a gizmo drawn) is printed instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the loaded scene's scripts frame by frame, as the engine does, and loads scenes
    /// through the host.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string[] scenes = new string[0];
        public static Action<string> buildScene;
        public static bool quit;
        static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static int generation;

        public static void Reset()
        {
            Unload();
            PlayerPrefs.DeleteAll();
            Input.released.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            quit = false;
        }

        public static void Release(KeyCode key)
        {
            Input.released.Add(key);
        }

        public static void Step(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            Time.time += Time.deltaTime;
            int scene = generation;
            foreach (string message in new[] { "Awake", "Start", "Update" })
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (scene != generation)
                    {
                        break;
                    }
                    if (message == "Awake" && !behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Send(behaviour, message, null);
                    }
                    else if (message == "Start" && behaviour.awoken && !behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, message, null);
                    }
                    else if (message == "Update" && behaviour.started && behaviour.gameObject.activeInHierarchy)
                    {
                        Send(behaviour, message, null);
                    }
                }
            }
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.target, invoke.method, null);
            }
            foreach (IEnumerator routine in coroutines.ToList())
            {
                // Each routine is resumed once per frame whatever it yields, so a WaitForSeconds
                // of any length lasts one frame here, unlike Unity, which holds the routine for
                // the yielded time.
                if (scene == generation && !routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
            foreach (AsyncOperation load in loads.ToList())
            {
                if (load.progress >= 0.9f)
                {
                    load.isDone = true;
                    loads.Remove(load);
                    Load(load.scene);
                }
                else
                {
                    // Progress rises by 0.3 a frame and caps at 0.9: 0.3, 0.6, 0.9, then the scene
                    // loads on the fourth Step. In Unity it follows the real loading work.
                    load.progress = Math.Min(0.9f, load.progress + 0.3f);
                }
            }
            Input.released.Clear();
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        internal static void Send(MonoBehaviour behaviour, string message, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.time + delay));
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            var load = new AsyncOperation { scene = scene };
            loads.Add(load);
            return load;
        }

        internal static void Load(string scene)
        {
            if (Array.IndexOf(scenes, scene) < 0)
            {
                Console.WriteLine("[scene] " + scene + " is not in the build");
                return;
            }
            Console.WriteLine("[scene] loading " + scene);
            Unload();
            buildScene(scene);
        }

        static void Unload()
        {
            generation++;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, unlike Unity, which sends them when an
            // object's activity changes.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not sent here; it waits for the next Engine.Step, whereas Unity runs Awake
            // inside AddComponent on an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeInHierarchy)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component receives is dropped silently, unlike Unity's default,
            // which logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                Engine.Send(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
            return new Coroutine();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Transform root { get { return parent == null ? this : parent.root; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red { get { return new Color { r = 1, a = 1 }; } }
        public static Color green { get { return new Color { g = 1, a = 1 }; } }
        public static Color blue { get { return new Color { b = 1, a = 1 }; } }

        public override string ToString()
        {
            return string.Format("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine("[gizmo] line " + from + " to " + to + " in " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine("[gizmo] sphere at " + center + " radius " + radius + " in " + color);
        }
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[sound] " + name + " plays");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("[sound] " + name + " stops");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name + (AudioListener.volume == 0 ? " (muted)" : ""));
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object value) && value is float number ? number : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// Always reports LinuxPlayer, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Engine.Behaviours())
            {
                Engine.Send(behaviour, "OnApplicationQuit", null);
            }
            Engine.quit = true;
            Console.WriteLine("[app] quit");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.LoadAsync(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex >= 0 && sceneBuildIndex < Engine.scenes.Length ? Engine.scenes[sceneBuildIndex] : sceneBuildIndex.ToString());
        }
    }
}
