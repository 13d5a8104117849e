// Stand-in for the Unity engine's player loop: the host side that the example and the tests drive.
// It is not Unity API. It runs frames, sends the engine's messages to the scripts and runs their
// coroutines; it also resets the engine and sets what the player's device would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class Routine
        {
            public Component owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
            public bool stopped;
        }

        private const double Slack = 1e-5;

        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal static readonly List<string> levels = new List<string>();

        internal static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        internal static readonly HashSet<string> clicks = new HashSet<string>();

        private static readonly List<Routine> routines = new List<Routine>();

        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        private static double scaledTime;

        private static double fixedTime;

        private static int frameCount;

        /// <summary>
        /// True once the game has called Application.Quit.
        /// </summary>
        public static bool quitAsked { get; internal set; }

        /// <summary>
        /// An empty scene, empty PlayerPrefs, time 0 and timeScale 1, no input and no levels.
        /// </summary>
        public static void Reset()
        {
            EndScene();
            levels.Clear();
            Application.loadedLevel = 0;
            PlayerPrefs.values.Clear();
            buttons.Clear();
            axes.Clear();
            keys.Clear();
            clicks.Clear();
            scaledTime = 0;
            fixedTime = 0;
            frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Camera.current = null;
            quitAsked = false;
        }

        /// <summary>
        /// The scene names in build order; the first one is the loaded level.
        /// </summary>
        public static void SetLevels(params string[] names)
        {
            levels.Clear();
            levels.AddRange(names);
            Application.loadedLevel = 0;
        }

        public static void SetButton(string name, bool down)
        {
            buttons[name] = down;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        /// <summary>
        /// GUI.Button with this caption returns true in the next frame's OnGUI.
        /// </summary>
        public static void Click(string caption)
        {
            clicks.Add(caption);
        }

        public static void SetCamera(Camera camera)
        {
            Camera.current = camera;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>
        /// Takes the object and its children out of the scene, to be copied in by Instantiate.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            foreach (GameObject part in go.Tree())
            {
                part.inScene = false;
                scene.Remove(part);
            }
        }

        /// <summary>
        /// One frame of the given length: Main and Start for new behaviours, FixedUpdate for each
        /// fixed step of scaled time, then Update, the coroutines and OnGUI.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            float scaled = seconds * Time.timeScale;
            scaledTime += scaled;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = scaled;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.started && Alive(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Main");
                    Send(behaviour, "Start");
                }
            }
            while (scaled > 0 && fixedTime + Time.fixedDeltaTime <= scaledTime + Slack)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll("FixedUpdate");
            }
            Time.deltaTime = scaled;
            SendAll("Update");
            foreach (Routine routine in routines.ToArray())
            {
                bool ready = routine.body.Current is WaitForSeconds ? scaledTime + Slack >= routine.resumeAt : frameCount >= routine.resumeFrame;
                if (!routine.stopped && ready)
                {
                    Step(routine);
                }
            }
            SendAll("OnGUI");
            clicks.Clear();
        }

        internal static void StartCoroutine(Component owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (Routine routine in routines.FindAll(r => r.owner == owner))
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }

        /// <summary>
        /// Destroys every object in the scene and ends their coroutines.
        /// </summary>
        internal static void EndScene()
        {
            foreach (GameObject go in scene.ToArray())
            {
                if (go.inScene)
                {
                    go.DestroyTree();
                }
            }
            foreach (Routine routine in routines)
            {
                routine.stopped = true;
            }
            routines.Clear();
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls the message by name, public or not, and lets a script's exception through as it is.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routine.stopped = true;
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            if (wait != null)
            {
                routine.resumeAt = scaledTime + wait.seconds;
            }
            routine.resumeFrame = frameCount + 1;
        }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in scene)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.components)
                    {
                        MonoBehaviour behaviour = component as MonoBehaviour;
                        if (behaviour != null && behaviour.enabled)
                        {
                            live.Add(behaviour);
                        }
                    }
                }
            }
            return live;
        }

        private static bool Alive(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started && Alive(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }
    }
}
