// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts in src/ call,
// and Engine, the frame step that the example drives. No rendering, no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object leaves the scene after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f) =>
            Engine.After(t, false, () => Engine.objects.Remove(obj as GameObject));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>On an active object a script's OnEnable is called at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) (component as MonoBehaviour)?.Call("OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive) SendMessage("OnEnable");
        }

        /// <summary>Calls the method of that name, public or private, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in GetComponents<MonoBehaviour>()) script.Call(methodName, value);
        }

        /// <summary>Finds active objects only.</summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal object Call(string method, object value = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>Runs the named method at once up to its first yield; the rest waits for its frame.</summary>
        public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));

        static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var (seconds, realtime) = routine.Current switch
            {
                WaitForSecondsRealtime wait => (wait.seconds, true),
                WaitForSeconds wait => (wait.seconds, false),
                _ => (0f, false),
            };
            Engine.After(seconds, realtime, () => Resume(routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    }

    public class Material : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        /// <summary>Never returns max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>Kept across a level load.</summary>
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Application
    {
        /// <summary>The level is loaded at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.levelToLoad = index;

        public static void Quit()
        {
            Console.WriteLine("the game quits");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Kept in memory; SetInt and DeleteAll are only for a test's own call.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new();
        public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    /// <summary>The engine's frame loop, which the example drives: scenes, keys, waits and level loads.</summary>
    public static class Engine
    {
        /// <summary>Each level's builder, which makes the scene's objects.</summary>
        public static readonly Dictionary<int, Action> levels = new();
        public static readonly List<GameObject> objects = new();
        public static int level;
        public static bool quit;
        internal static readonly HashSet<KeyCode> keys = new();
        internal static int? levelToLoad;
        static readonly List<Waiting> waiting = new();

        class Waiting
        {
            public float seconds;
            public bool realtime;
            public Action then;
        }

        internal static void After(float seconds, bool realtime, Action then) =>
            waiting.Add(new Waiting { seconds = seconds, realtime = realtime, then = then });

        /// <summary>The old scene's objects go, with their waits, and the level's builder makes the new ones.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            waiting.Clear();
            level = index;
            levels[index]();
        }

        /// <summary>The key is down in the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>One frame of the given real seconds.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var wait in waiting.ToList())
            {
                wait.seconds -= wait.realtime ? seconds : Time.deltaTime;
                if (wait.seconds > 0) continue;
                waiting.Remove(wait);
                wait.then();
            }
            keys.Clear();
            if (levelToLoad is int next)
            {
                levelToLoad = null;
                Load(next);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Stays within 0 and 1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}
