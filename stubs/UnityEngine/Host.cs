// Stand-in for the Unity engine: time, input, the immediate GUI, saved preferences and the application,
// fed and read by the host that runs the frames.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime = 1f / 60f;
    }

    public static class Input
    {
        // Keys held down for the next frame, and axes held until the host changes them.
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool anyKeyDown { get { return keys.Count > 0; } }

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name);
        }

        public static float GetAxisRaw(string axisName)
        {
            axes.TryGetValue(axisName, out float value);
            return value;
        }
    }

    public class GUIStyle
    {
    }

    /// <summary>
    /// Records what OnGUI draws and which control has the focus; Button answers true for the control the host clicked.
    /// </summary>
    public static class GUI
    {
        public static readonly List<string> labels = new List<string>();
        public static string focused;
        public static string clicked;
        private static string nextControlName;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            string name = nextControlName;
            nextControlName = null;
            return clicked != null && name == clicked;
        }

        public static void SetNextControlName(string name)
        {
            nextControlName = name;
        }

        public static void FocusControl(string name)
        {
            focused = name;
        }
    }

    /// <summary>
    /// Kept in a file, one "key=value" a line, so that the values outlive the program.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string file = "playerprefs.txt";

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            Read().TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int equals = line.LastIndexOf('=');
                    prefs[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
                }
            }
            return prefs;
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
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

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene that the host built under this name replaces the loaded one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
