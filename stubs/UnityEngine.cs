// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the members that src/ and the
// example call, and the engine's part they rely on: Awake, OnEnable, Start and Update found by name, Invoke and coroutines in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine                      // the host's part: the scene's objects, the clock and the frames
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static double time;                  // scaled time since the scene was loaded

        public static void Load()                   // Awake and OnEnable of what starts active
        {
            time = 0;
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                o.Enable();
            }
        }

        public static void Step(float seconds)      // runs the engine on by frames of at most 1/30 s
        {
            while (seconds > 1e-6f)
            {
                float frame = Math.Min(seconds, 1 / 30f);
                seconds -= frame;
                Time.deltaTime = frame * Time.timeScale;
                time += Time.deltaTime;
                List<MonoBehaviour> behaviours = objects.SelectMany(o => o.parts.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour m in behaviours.Where(m => m.gameObject.activeInHierarchy))
                {
                    m.Frame();
                }
                foreach (MonoBehaviour m in behaviours)
                {
                    m.Timers();
                }
            }
        }
    }

    public class GameObject
    {
        public readonly string name;
        public readonly GameObject parent;
        internal readonly List<Component> parts = new List<Component>();
        private bool self = true;

        /// <summary>
        /// Takes a parent as a second argument. Unity's constructor takes a name and component
        /// types, and sets parents through the Transform.
        /// </summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => self && (parent == null || parent.activeInHierarchy);

        /// <summary>
        /// Runs no Awake or OnEnable. Unity runs them at once on an active object, but here they
        /// come only from Engine.Load or SetActive(true).
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T { gameObject = this };
            parts.Add(part);
            return part;
        }

        public T GetComponent<T>()
        {
            return parts.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (self == value)
            {
                return;
            }
            if (!value)
            {
                // Stops coroutines but calls no OnDisable, which Unity calls on each behaviour
                // when an object is deactivated.
                Subtree().ForEach(o => o.parts.OfType<MonoBehaviour>().ToList().ForEach(m => m.StopCoroutines()));
            }
            self = value;
            if (value)
            {
                Subtree().ForEach(o => o.Enable());
            }
        }

        internal void Enable()
        {
            parts.OfType<MonoBehaviour>().ToList().ForEach(m => m.Enable());
        }

        List<GameObject> Subtree()                  // this and what is active in the hierarchy under it
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.Under(this)).ToList();
        }

        bool Under(GameObject top)
        {
            return this == top || (parent != null && parent.Under(top));
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        private bool awoken, started;
        private readonly List<(double due, string method)> invokes = new List<(double, string)>();
        private readonly List<(double due, IEnumerator routine)> routines = new List<(double, IEnumerator)>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add((Engine.time + time, methodName));
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Any(i => i.method == methodName);
        }

        /// <summary>
        /// Returns nothing, and runs the first step even on an inactive object before dropping it.
        /// Unity returns a Coroutine and does not start one on an inactive object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext() && gameObject.activeInHierarchy)         // runs at once up to its first yield
            {
                routines.Add((Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
            }
        }

        internal void StopCoroutines()
        {
            routines.Clear();
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Frame()
        {
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
        }

        internal void Timers()
        {
            foreach (var i in invokes.Where(i => i.due <= Engine.time + 1e-4).ToList())
            {
                invokes.Remove(i);
                Call(i.method);
            }
            foreach (var r in routines.Where(r => r.due <= Engine.time + 1e-4).ToList())
            {
                if (routines.Remove(r))
                {
                    StartCoroutine(r.routine);
                }
            }
        }

        void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs                 // kept in PlayerPrefs.txt beside the program, so a choice survives a restart
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            // Writes the file on every SetInt, while Unity writes to disk only on PlayerPrefs.Save
            // or on quit.
            File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static int Range(int min, int max)   // max exclusive
        {
            return rng.Next(min, max);
        }
    }

    public static class Debug                       // into Player.log beside the program, as a player's log
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            log ??= new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true };
            log.WriteLine(message);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);

        public override string ToString()
        {
            // Prints the floats as they are, such as RGBA(0, 1, 0, 1), where Unity prints three
            // decimals: RGBA(0.000, 1.000, 0.000, 1.000).
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class AudioSource : Component
    {
        private bool on = true;
        public int plays;                           // how often it started to sound

        public bool enabled
        {
            get => on;
            set
            {
                plays += value && !on ? 1 : 0;
                on = value;
            }
        }
    }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            // Only records the name, where Unity's Play starts that animation state.
            state = stateName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
