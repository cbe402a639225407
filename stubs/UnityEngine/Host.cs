// Stand-in for the Unity engine's player loop and its services: time, screen, input, logging,
// PlayerPrefs, Resources and the application. Host is the stand-in's own entry that the host
// program (the example, a test) uses to run frames and to set what the player and device give.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<string> guiClicks = new HashSet<string>();

        /// <summary>Keys that go down in the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>The GUI button with this text is clicked in the next frame.</summary>
        public static void ClickGUI(string text) { guiClicks.Add(text); }

        /// <summary>Runs frames of 1/60 s for the given seconds of real time.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            int frames = Mathf.CeilToInt(seconds / frame - 0.0001f);
            for (int i = 0; i < frames; i++) Step(frame);
        }

        /// <summary>One frame: Start, Update, Invokes (inactive objects' too), coroutines, OnGUI, then the destroys that are due.</summary>
        public static void Step(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += seconds;

            foreach (Behaviour b in Live())
            {
                if (!b.started && b.awoken && b.isActiveAndEnabled && Messages.Allowed(b))
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
            }
            foreach (Behaviour b in Live())
                if (b.started && b.isActiveAndEnabled) Messages.Send(b, "Update");
            foreach (Behaviour b in Live(true))
            {
                if (!(b is MonoBehaviour m)) continue;
                foreach (KeyValuePair<string, float> inv in m.invokes.ToArray())
                {
                    if (inv.Value > Time.time || m.destroyed) continue;
                    m.invokes.Remove(inv);
                    Messages.Send(m, inv.Key);
                }
                foreach (Coroutine co in m.coroutines.ToArray())
                    if (co.Due && !m.destroyed && m.gameObject.activeInHierarchy) co.Step(m);
            }
            foreach (Behaviour b in Live())
                if (b.started && b.isActiveAndEnabled) Messages.Send(b, "OnGUI");
            EndOfFrame();
            keysDown.Clear();
            guiClicks.Clear();
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                pendingDestroys.Remove(d);
                if (!d.Key.destroyed) d.Key.DestroyNow();
            }
        }

        /// <summary>The behaviours of active objects, or of all objects: Invoke runs on inactive ones too.</summary>
        static IEnumerable<Behaviour> Live(bool inactiveToo = false)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!inactiveToo && !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b && !b.destroyed) yield return b;
            }
        }

        /// <summary>What the engine does when the scene is left: every root object not kept with
        /// DontDestroyOnLoad is destroyed.</summary>
        public static void UnloadScene()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.isAsset) go.DestroyNow();
        }

        /// <summary>Back to a fresh engine: no objects, time 0, default screen, device and prefs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.destroyed && go.transform.parent == null) go.DestroyNow();
            GameObject.all.Clear();
            pendingDestroys.Clear();
            keysDown.Clear();
            guiClicks.Clear();
            Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Screen.width = 1080;
            Screen.height = 1920;
            Application.isPlaying = true;
            Application.systemLanguage = SystemLanguage.English;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Assets");
            Application.lastOpenedURL = null;
            Application.quitRequested = false;
            Application.targetFrameRate = -1;
            PlayerPrefs.DeleteAll();
            Resources.assets.Clear();
            AndroidJavaObject.settings.Clear();
            Random.InitState(0);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The size stays at these numbers until the host sets it, and Host.Reset puts them back,
        /// where Unity reports the real display or window size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// Only keys given to Host.PressKey count as down, and only in the frame that follows,
        /// where Unity reads the real keyboard or device.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class GUI
    {
        /// <summary>
        /// The position is ignored and a click is matched by text alone, so every button with that
        /// text reports it; Unity tests the click against the rect.
        /// </summary>
        public static bool Button(Rect position, string text) { return Host.guiClicks.Contains(text); }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static bool isPlaying = true;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Assets");
        public static int targetFrameRate = -1;

        /// <summary>Stand-in only: the last URL opened, and whether the game asked to quit.</summary>
        public static string lastOpenedURL;
        public static bool quitRequested;

        /// <summary>
        /// Nothing is opened: the URL is only stored and logged, where Unity hands it to the
        /// system.
        /// </summary>
        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("[Application] OpenURL " + url);
        }

        /// <summary>
        /// The program keeps running: only the flag is set and a line logged, while Unity shuts the
        /// player down.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("[Application] Quit");
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void Log(object message, Object context) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogError(object message, Object context) { Write(message, LogType.Error); }
        public static void LogException(Exception exception) { Write(exception, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // Listeners always get an empty stack trace here, and an exception arrives as its full
            // ToString text, where Unity passes the message and the trace apart.
            Application.Log(text, string.Empty, type);
        }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace() { return Environment.StackTrace; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    /// <summary>A registry of assets by path, filled by the host.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Stand-in only: registers an asset. A GameObject becomes a prefab, kept out of the
        /// scene, so register it before adding its components.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject go) go.isAsset = true;
            if (string.IsNullOrEmpty(asset.name)) asset.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = asset;
        }

        public static Object Load(string path) { return assets.TryGetValue(path, out Object a) ? a : null; }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.TrimEnd('/');
            return assets.Where(a => a.Value is T && a.Key.Substring(0, Math.Max(0, a.Key.LastIndexOf('/'))) == folder)
                .OrderBy(a => a.Key, StringComparer.Ordinal).Select(a => (T)a.Value).ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> found = assets.Values.OfType<T>().ToList();
            foreach (GameObject go in GameObject.all)
            {
                if (go is T g) found.Add(g);
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    /// <summary>The Android device's Java bridge: just the secure settings a script reads.</summary>
    public class AndroidJavaObject
    {
        /// <summary>Stand-in only: Settings.Secure values of this device, such as "android_id".</summary>
        public static readonly Dictionary<string, string> settings = new Dictionary<string, string>();

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// No Java method runs and the arguments are ignored; a new bridge object named after class
        /// and method is cast to T, so a T it is not throws InvalidCastException, and GetStatic
        /// does the same for fields.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        /// <summary>
        /// Only Settings.Secure.getString is answered, from the settings dictionary by its second
        /// argument, null when missing; every other static call throws NotSupportedException, where
        /// Unity calls into Java.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.provider.Settings$Secure" && methodName == "getString")
                return (T)(object)(settings.TryGetValue((string)args[1], out string v) ? v : null);
            throw new NotSupportedException(className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
