// Stand-in for the Unity engine (Unity 4 API): time, input, saved settings, levels, screen, log and
// the immediate-mode GUI button. There is no device here, so input and screen are what the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The frame's seconds times timeScale; inside FixedUpdate, the fixed step.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }

        /// <summary>
        /// The frame's seconds, whatever timeScale is; the UI kit's tweens run on it.
        /// </summary>
        internal static float unscaledDeltaTime { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetButton(string buttonName)
        {
            bool down;
            return buttonName != null && EngineHost.buttons.TryGetValue(buttonName, out down) && down;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axisName != null && EngineHost.axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return EngineHost.keys.Contains(key);
        }
    }

    /// <summary>
    /// Saved settings, held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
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
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName
        {
            get { return loadedLevel < EngineHost.levels.Count ? EngineHost.levels[loadedLevel] : string.Empty; }
        }

        public static int targetFrameRate { get; set; }

        /// <summary>
        /// Ends the current scene and makes the level at this build index the loaded one.
        /// </summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= EngineHost.levels.Count)
            {
                Debug.Log("Level " + index + " couldn't be loaded because it is not in the build.");
                return;
            }
            EngineHost.EndScene();
            loadedLevel = index;
        }

        public static void LoadLevel(string name)
        {
            int index = EngineHost.levels.IndexOf(name);
            if (index < 0)
            {
                Debug.Log("Level '" + name + "' couldn't be loaded because it is not in the build.");
                return;
            }
            LoadLevel(index);
        }

        public static void Quit()
        {
            EngineHost.quitAsked = true;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }

        public static int height { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class GUI
    {
        /// <summary>
        /// True in the OnGUI call of the frame in which the host clicked this caption.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            return EngineHost.clicks.Contains(text);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
