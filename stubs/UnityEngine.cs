// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts
// and the start call, and Engine, a plain frame loop in place of the player. Nothing is drawn or
// played: what a player would see or hear is printed.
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

        /// <summary>
        /// This stub removes the object from the hierarchy at once and only accepts a GameObject;
        /// Unity destroys at the end of the frame and also accepts components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var t = ((GameObject)obj).transform;
            t.siblings.Remove(t);
        }

        /// <summary>
        /// This stub only marks the object; Unity applies this to root objects only.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.roots.Add(transform);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This stub only sets the flag; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        internal List<Transform> siblings { get { return parent == null ? Engine.roots : parent.children; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            siblings.Remove(this);
            parent = p;
            siblings.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Step(this, Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Step(this, (IEnumerator)Engine.Call(this, methodName));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// In this stub, values live in memory only for the run; Unity saves PlayerPrefs so they
        /// outlast the app.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This stub uses a fixed 1/30 s scaled by timeScale, so a timeScale of 0 freezes time;
        /// Unity measures the real time since the last frame.
        /// </summary>
        public static float deltaTime { get { return timeScale / 30f; } }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            LoadLevelAsync(name);
        }

        public static void LoadLevelAsync(string name)
        {
            var index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build");
            else
                LoadLevelAsync(index);
        }

        public static void LoadLevelAsync(int index)
        {
            Engine.pending = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0) Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>
    /// The player's frame loop. Scenes are registered in build order; a load, asked for during a
    /// frame, happens at its end, and the new scene's first frame runs with it, so that what is
    /// printed next is what the player first sees.
    /// </summary>
    public static class Engine
    {
        internal static List<Transform> roots = new List<Transform>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int pending = -1;
        public static bool quit;
        static List<(MonoBehaviour owner, IEnumerator steps, double due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        static double time;
        static int frame;

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static List<MonoBehaviour> Behaviours()
        {
            return Tree(roots.ToList()).SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
        }

        static IEnumerable<Transform> Tree(IEnumerable<Transform> ts)
        {
            return ts.SelectMany(t => new[] { t }.Concat(Tree(t.children)));
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            var active = Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList();
            foreach (var b in active.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in active) Call(b, "Update");
            foreach (var r in routines.Where(r => r.frame <= frame && r.due <= time + 1e-6).ToList())
            {
                routines.Remove(r);
                Step(r.owner, r.steps);
            }
            if (pending < 0) return;
            Application.loadedLevel = pending;
            pending = -1;
            foreach (var t in roots.ToList().Where(t => !t.gameObject.kept)) Object.Destroy(t.gameObject);
            var kept = Behaviours();
            routines.RemoveAll(r => !kept.Contains(r.owner));
            scenes[Application.loadedLevel].build();
            // Here Awake reaches every new script, inactive objects included; Unity waits until an
            // object is first active.
            foreach (var b in Behaviours().Except(kept)) Call(b, "Awake");
            Frame();
        }

        public static void Run(float seconds)
        {
            for (var i = 0; i < Mathf.RoundToInt(seconds * 30); i++) Frame();
        }

        internal static void Step(MonoBehaviour owner, IEnumerator steps)
        {
            try
            {
                if (steps == null || !steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            var wait = steps.Current as WaitForSeconds;
            routines.Add((owner, steps, time + (wait == null ? 0 : wait.seconds), frame + 1));
        }

        internal static object Call(MonoBehaviour b, string methodName)
        {
            return Call(b, b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        /// <summary>
        /// Calls a script's method; an exception is printed and the frame goes on, as Unity logs it.
        /// </summary>
        public static object Call(object target, MethodInfo method, params object[] args)
        {
            try
            {
                return method == null ? null : method.Invoke(target, args);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>
        /// The scene's name, then each active object under active parents, indented under its
        /// parent, with a Text's text and a Button that is not interactable.
        /// </summary>
        public static string Screen()
        {
            return "--- " + scenes[Application.loadedLevel].name + " ---\n" + string.Concat(roots.Select(t => Show(t, "")));
        }

        static string Show(Transform t, string indent)
        {
            var go = t.gameObject;
            if (!go.activeSelf) return "";
            var text = go.GetComponent<UI.Text>();
            var button = go.GetComponent<UI.Button>();
            return indent + go.name + (text == null ? "" : ": " + text.text)
                + (button == null || button.interactable ? "" : " (not interactable)") + "\n"
                + string.Concat(t.children.Select(c => Show(c, indent + "  ")));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
