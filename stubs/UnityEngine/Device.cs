// Stand-in for the Unity engine's device side (UnityEngine): the clock, touches, mouse and
// accelerometer fed by the console start, the screen, the platform, full-screen movies (printed),
// PlayerPrefs kept in a file, Resources loaded from prefabs the start registers, and Debug.Log to
// standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get { return (float)Engine.time; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    /// <summary>
    /// The device's input as the scripts read it in a frame. The start sets where fingers and the
    /// mouse are; each frame turns that into touch phases and button presses and releases.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<int, Vector2> _fingers = new Dictionary<int, Vector2>();
        static readonly HashSet<int> _lifting = new HashSet<int>();
        static Dictionary<int, Vector2> _previous = new Dictionary<int, Vector2>();
        static Touch[] _touches = new Touch[0];
        static bool[] _heldDevice = new bool[3], _held = new bool[3], _heldBefore = new bool[3];

        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; private set; }

        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
        public static int touchCount { get { return _touches.Length; } }

        public static bool GetMouseButton(int button) { return _held[button]; }
        public static bool GetMouseButtonDown(int button) { return _held[button] && !_heldBefore[button]; }
        public static bool GetMouseButtonUp(int button) { return !_held[button] && _heldBefore[button]; }

        /// <summary>A finger down, or moving, at screen pixel position.</summary>
        public static void SetTouch(int finger, Vector2 position)
        {
            _fingers[finger] = position;
            _lifting.Remove(finger);
        }

        public static void LiftTouch(int finger)
        {
            if (_fingers.ContainsKey(finger)) { _lifting.Add(finger); }
        }

        /// <summary>The mouse position and which of the three buttons are held.</summary>
        public static void SetMouse(Vector2 position, bool left, bool right, bool middle)
        {
            mousePosition = position;
            _heldDevice = new[] { left, right, middle };
        }

        internal static void NextFrame()
        {
            List<Touch> frame = new List<Touch>();
            foreach (KeyValuePair<int, Vector2> finger in new Dictionary<int, Vector2>(_fingers))
            {
                Touch t = new Touch();
                t.fingerId = finger.Key;
                t.position = finger.Value;
                Vector2 before;
                if (!_previous.TryGetValue(finger.Key, out before)) { t.phase = TouchPhase.Began; }
                else if (_lifting.Contains(finger.Key))
                {
                    t.phase = TouchPhase.Ended;
                    _fingers.Remove(finger.Key);
                    _lifting.Remove(finger.Key);
                }
                else { t.phase = before == finger.Value ? TouchPhase.Stationary : TouchPhase.Moved; }
                frame.Add(t);
            }
            _touches = frame.ToArray();
            _previous = new Dictionary<int, Vector2>(_fingers);
            _heldBefore = _held;
            _held = (bool[])_heldDevice.Clone();
        }

        internal static void Clear()
        {
            _fingers.Clear();
            _lifting.Clear();
            _previous.Clear();
            _touches = new Touch[0];
            _heldDevice = new bool[3];
            _held = new bool[3];
            _heldBefore = new bool[3];
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain writable fields with fixed starting values, whereas in Unity width and
        /// height are read-only and report the actual screen.
        /// </summary>
        public static int width = 640;
        public static int height = 960;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// This is a settable field that starts as Android whatever the machine, whereas Unity's
        /// platform is read-only and reports where the player runs.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>The registered scene is built at the start of the next frame.</summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Engine.LoadAsync(levelName); }
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    public static class Handheld
    {
        /// <summary>Prints the movie that would play and its control mode.</summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("[Movie] " + path + " (" + controlMode + ")");
            return true;
        }
    }

    /// <summary>Kept in a text file, one key a line; the start sets the file's path.</summary>
    public static class PlayerPrefs
    {
        static string _path = "player.prefs";
        static Dictionary<string, string> _values;

        public static string path
        {
            get { return _path; }
            set { _path = value; _values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(_path))
                    {
                        foreach (string line in File.ReadAllLines(_path))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) { _values[line.Substring(0, tab)] = line.Substring(tab + 1); }
                        }
                    }
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>
        /// Values stay in memory until Save writes the whole file; Unity also writes PlayerPrefs to
        /// disk when the application quits, but nothing here does that.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values) { lines.Add(pair.Key + "\t" + pair.Value); }
            File.WriteAllLines(_path, lines);
        }
    }

    /// <summary>Prefabs the start registers by name; they are assets, not live scene objects.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> _assets = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            GameObject asset;
            return _assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static void Register(string path, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            _assets[path] = prefab;
        }

        internal static void Clear() { _assets.Clear(); }
    }
}
