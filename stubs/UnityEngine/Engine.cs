// Stand-in of the Unity engine (UnityEngine), written from the scripts' calls: the frame loop, the
// build list of levels, loads and quit. Application.Frame, Reset and AddLevel are the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly HashSet<Object> doomed = new HashSet<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int dueFrame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int levelToLoad = -1;
        internal static bool quitAsked;

        internal static bool Live(Component component)
        {
            return !component.destroyed && component.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Frame itself sends Start and Update but no Awake or LateUpdate, which Unity sends to its
        /// behaviours.
        /// </summary>
        internal static void Frame()
        {
            Time.frame++;
            List<MonoBehaviour> live = components.OfType<MonoBehaviour>().Where(Live).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Physics2D.Step();
            foreach (MonoBehaviour behaviour in live.Where(Live))
                Send(behaviour, "Update");
            foreach (var waiting in routines.ToList())
                if (waiting.dueFrame <= Time.frame && routines.Remove(waiting) && !doomed.Contains(waiting.owner)
                    && !doomed.Contains(waiting.owner.gameObject) && !waiting.owner.destroyed)
                    Resume(waiting.owner, waiting.routine);
            EndOfFrame();
        }

        /// <summary>Calls the most derived method of that name, public or private, as the engine does.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != typeof(Component); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            var wait = routine.Current as WaitForSeconds;
            routines.Add((owner, routine, Time.frame + (wait == null ? 1 : Time.Frames(wait.seconds))));
        }

        static void EndOfFrame()
        {
            foreach (Object obj in doomed.ToList())
                Remove(obj);
            doomed.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
            if (levelToLoad >= 0)
            {
                foreach (GameObject obj in objects.ToList())
                    Remove(obj);
                Application.loadedLevel = levelToLoad;
                levelToLoad = -1;
                // Unity prints nothing when a level loads; this stub writes this line, and the
                // "Quit" line below, to standard output.
                Debug.Log(string.Format("Loaded level {0} \"{1}\"", Application.loadedLevel, Application.loadedLevelName));
                Application.levels[Application.loadedLevel].layout();
            }
            if (quitAsked && !Application.hasQuit)
            {
                Application.hasQuit = true;
                Debug.Log("Quit");
            }
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList())
                    Remove(child.gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                    components.Remove(component);
                }
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                components.Remove(component);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject obj in objects.ToList())
                Remove(obj);
            doomed.Clear();
            routines.Clear();
            Physics2D.touching.Clear();
            Input.keys.Clear();
            Input.mousePosition = new Vector3();
            Application.levels.Clear();
            Application.loadedLevel = -1;
            Application.hasQuit = quitAsked = false;
            levelToLoad = -1;
            Time.frame = 0;
        }
    }

    public static class Application
    {
        internal static readonly List<(string name, Action layout)> levels = new List<(string, Action)>();

        /// <summary>Host side: the index of the level laid out last, -1 before any.</summary>
        public static int loadedLevel { get; internal set; } = -1;

        public static string loadedLevelName { get { return loadedLevel < 0 ? null : levels[loadedLevel].name; } }

        /// <summary>Host side: true once a quit has been carried out; the run ends there.</summary>
        public static bool hasQuit { get; internal set; }

        /// <summary>Host side: puts a level at the end of the build list, a name and the code that lays it out.</summary>
        public static void AddLevel(string name, Action layout) { levels.Add((name, layout)); }

        /// <summary>Host side: runs one frame.</summary>
        public static void Frame() { Engine.Frame(); }

        /// <summary>Host side: an empty scene, no levels, no keys held, time at 0.</summary>
        public static void Reset() { Engine.Reset(); }

        /// <summary>Carried out at the end of the frame: the level's objects go and the new level is laid out.</summary>
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < levels.Count)
                Engine.levelToLoad = index;
            else
                Debug.Log(string.Format("Level {0} couldn't be loaded because it has not been added to the build settings.", index));
        }

        public static void LoadLevel(string name)
        {
            int index = levels.FindIndex(l => l.name == name);
            if (index >= 0)
                Engine.levelToLoad = index;
            else
                Debug.Log(string.Format("Level '{0}' couldn't be loaded because it has not been added to the build settings.", name));
        }

        public static void Quit() { Engine.quitAsked = true; }
    }
}
