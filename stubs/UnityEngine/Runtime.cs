// Stand-in for Unity's Time, Debug, Application, Screen, SystemInfo, PlayerPrefs and Input (fixed device settings; time advanced by EngineLoop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        static float s_time, s_unscaled, s_dt, s_udt;
        static int s_frame;
        internal static float s_levelLoadTime;
        public static float timeScale { get; set; } = 1f;
        public static float time => s_time;
        public static float deltaTime => s_dt;
        /// <summary>
        /// smoothDeltaTime here is the last frame's deltaTime with no smoothing, unlike Unity,
        /// which averages it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => s_dt;
        public static float unscaledTime => s_unscaled;
        public static float unscaledDeltaTime => s_udt;
        /// <summary>
        /// realtimeSinceStartup here is the sum of the steps given to Advance, the same as
        /// unscaledTime, unlike Unity, which reads the real clock; so it does not change within a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup => s_unscaled;
        public static float timeSinceLevelLoad => s_time - s_levelLoadTime;
        public static int frameCount => s_frame;
        internal static void Advance(float step)
        {
            s_frame++;
            s_udt = step; s_unscaled += step;
            s_dt = step * timeScale; s_time += s_dt;
        }
        internal static void ResetTime() { s_time = s_unscaled = s_dt = s_udt = 0f; s_frame = 0; s_levelLoadTime = 0f; timeScale = 1f; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static void Write(LogType type, object message, Exception e = null)
        {
            var text = message?.ToString() ?? "Null";
            var w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored in this stub; Unity uses it to highlight that object in
        /// the editor when the message is selected.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception?.GetType().Name + ": " + exception?.Message + "\n" + exception?.StackTrace, exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        /// <summary>
        /// Break does nothing in this stub, unlike Unity, whose editor pauses play mode.
        /// </summary>
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        static string s_dataPath;
        // GAME_DATA, else the nearest folder named "res" walking up from the current directory, then from the program's folder.
        public static string dataPath
        {
            get
            {
                if (s_dataPath != null) return s_dataPath;
                var env = Environment.GetEnvironmentVariable("GAME_DATA");
                if (!string.IsNullOrEmpty(env)) return s_dataPath = Path.GetFullPath(env);
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        if (d.Name == "res") return s_dataPath = d.FullName;
                        var r = Path.Combine(d.FullName, "res");
                        if (Directory.Exists(r)) return s_dataPath = r;
                    }
                return s_dataPath = Path.Combine(Directory.GetCurrentDirectory(), "res");
            }
        }
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        // GAME_RUN, else ./run; created on demand.
        public static string persistentDataPath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("GAME_RUN");
                var p = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "run") : env);
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// temporaryCachePath is the same folder as persistentDataPath in this stub, so cache files
        /// sit beside saved data, unlike Unity, which gives a separate cache folder.
        /// </summary>
        public static string temporaryCachePath => persistentDataPath;
        internal static void ResetPaths() => s_dataPath = null;

        /// <summary>
        /// platform is fixed to Android and isEditor to false, whatever machine the host runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static string version => "1.0";
        public static string identifier => "game.client";
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// OpenURL only logs the address in this stub, unlike Unity, which hands it to the system
        /// to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() => EngineLoop.QuitRequested = true;

        internal static string s_loadedLevelName = "";
        /// <summary>
        /// loadedLevel is fixed at 0 in this stub, whatever scene was last loaded.
        /// </summary>
        internal static int loadedLevel => 0;
        public static bool isLoadingLevel => EngineLoop.s_pendingScene != null;
        public static void LoadLevel(string name) => EngineLoop.s_pendingScene = name ?? "";
        /// <summary>
        /// The index is turned into its decimal text and queued as a scene name, so LoadLevel(2)
        /// asks for a scene called "2", unlike Unity, which loads the scene at that build index.
        /// </summary>
        public static void LoadLevel(int index) => LoadLevel(index.ToString());
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation(false);
            EngineLoop.s_pendingScene = name ?? ""; EngineLoop.s_pendingSceneOp = op;
            return op;
        }
        public static AsyncOperation LoadLevelAsync(int index) => LoadLevelAsync(index.ToString());
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public struct Resolution { public int width { get; set; } public int height { get; set; } public int refreshRate { get; set; } }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        /// <summary>
        /// Screen size is fixed at 1280 by 720 with 320 dpi and a 60 Hz refresh, and has no public
        /// setter, so nothing the game does changes it.
        /// </summary>
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi => 320f;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Every SystemInfo value is a fixed string or number in this stub, not read from the
        /// device.
        /// </summary>
        public static string deviceModel => "StandIn Device";
        public static string deviceName => "stand-in";
        public static string deviceUniqueIdentifier => "00000000000000000000000000000000";
        public static string operatingSystem => "Android OS 6.0 / API-23";
        public static string processorType => "ARMv7";
        public static int processorCount => 4;
        public static int systemMemorySize => 2048;
        public static string graphicsDeviceName => "StandIn GPU";
        public static string graphicsDeviceVendor => "StandIn";
        public static string graphicsDeviceVersion => "OpenGL ES 3.0";
        public static int graphicsMemorySize => 512;
        public static int graphicsShaderLevel => 30;
    }

    // Kept in <persistentDataPath>/playerprefs.txt, one "key<TAB>type<TAB>value" a line (value escaped).
    public static class PlayerPrefs
    {
        static Dictionary<string, (char type, string value)> s_prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        static Dictionary<string, (char, string)> Prefs
        {
            get
            {
                if (s_prefs != null) return s_prefs;
                s_prefs = new Dictionary<string, (char, string)>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        var p = line.Split('\t');
                        if (p.Length == 3 && p[1].Length == 1) s_prefs[Unescape(p[0])] = (p[1][0], Unescape(p[2]));
                    }
                return s_prefs;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Prefs) sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.Item1).Append('\t').Append(Escape(kv.Value.Item2)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
        /// <summary>
        /// Each Set call rewrites the whole file at once, unlike Unity, which keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, char type, string v) { Prefs[key] = (type, v); Save(); }
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out var v) && v.Item1 == 'i' && int.TryParse(v.Item2, out var r) ? r : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out var v) && v.Item1 == 's' ? v.Item2 : defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        internal static void Forget() => s_prefs = null;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // State fed by the host through EngineLoop.Set*.
    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_prev = new HashSet<KeyCode>(), s_frameHeld = new HashSet<KeyCode>();
        internal static Vector3 s_mousePosition;
        internal static Touch[] s_touches = new Touch[0];
        internal static void SetKey(KeyCode k, bool down) { if (down) s_held.Add(k); else s_held.Remove(k); }
        internal static void BeginFrame() { s_prev.Clear(); s_prev.UnionWith(s_frameHeld); s_frameHeld.Clear(); s_frameHeld.UnionWith(s_held); }
        internal static void ResetInput() { s_held.Clear(); s_prev.Clear(); s_frameHeld.Clear(); s_touches = new Touch[0]; s_mousePosition = Vector3.zero; }
        public static bool GetKey(KeyCode k) => s_frameHeld.Contains(k);
        public static bool GetKeyDown(KeyCode k) => s_frameHeld.Contains(k) && !s_prev.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !s_frameHeld.Contains(k) && s_prev.Contains(k);
        /// <summary>
        /// A name that is not a KeyCode member gives false in this stub, unlike Unity, which throws
        /// an ArgumentException; names are matched to KeyCode member names ignoring case, not to
        /// Unity's input names such as "left shift".
        /// </summary>
        public static bool GetKeyDown(string name) => Enum.TryParse<KeyCode>(name, true, out var k) && GetKeyDown(k);
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);
        public static Vector3 mousePosition => s_mousePosition;
        public static int touchCount => s_touches.Length;
        public static Touch[] touches => (Touch[])s_touches.Clone();
        public static Touch GetTouch(int index) => s_touches[index];
    }
}
