// Stand-in for UnityEngine's static services: Time, Application, Screen, Input and its devices, PlayerPrefs, Handheld, the IMGUI Event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Frame time on the real clock; deltaTime is capped at a third of a second, as in Unity.</summary>
    public static class Time
    {
        static double start = -1;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)Host.Now;

        internal static void BeginFrame(double now)
        {
            if (start < 0) start = now;
            var t = (float)(now - start);
            deltaTime = frameCount == 0 ? fixedDeltaTime : Math.Min(t - time, 1 / 3f);
            // time follows the real clock, so after a frame longer than a third of a second it
            // grows by more than deltaTime; in Unity, time advances by the capped deltaTime.
            time = t;
            frameCount++;
        }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        internal static bool quitting;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Each message of the engine's log, as it is logged.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Logged(object message, LogType type) { logMessageReceived?.Invoke(message?.ToString(), "", type); }

        /// <summary>Stand-in only: every url given to OpenURL, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        static string Folder(string path) => Directory.CreateDirectory(path).FullName.Replace('\\', '/');

        /// <summary>HostSettings.DataPath; these folders are created when asked for.</summary>
        public static string persistentDataPath => Folder(HostSettings.DataPath);
        public static string dataPath => Folder(persistentDataPath + "/Data");
        public static string streamingAssetsPath => Folder(dataPath + "/StreamingAssets");
        public static string productName => "TaldeTec";
        /// <summary>
        /// Fixed at Android; Unity reports the platform the app actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            // Only records and logs the url; Unity opens it.
            OpenedUrls.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>Stand-in only: whether Quit has been called.</summary>
        public static bool QuitCalled => quitting;

        /// <summary>Ends Host.Run.</summary>
        public static void Quit()
        {
            quitting = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels; Unity gives the real screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    public enum TouchPhase { Began = 0 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { P = 112 }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; } = Quaternion.identity;
    }

    public sealed class Compass
    {
        public bool enabled { get; set; }
        public float magneticHeading { get; }
    }

    public enum LocationServiceStatus { Running = 2 }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
    }

    /// <summary>Reports the position of HostSettings.Gps.</summary>
    public sealed class LocationService
    {
        /// <summary>Whether the user lets the app use the position; settable by tests.</summary>
        public bool isEnabledByUser { get; set; } = true;
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData => new LocationInfo { latitude = (float)HostSettings.Gps[0], longitude = (float)HostSettings.Gps[1] };
        /// <summary>
        /// Status becomes Running at once, and isEnabledByUser is not looked at; in Unity the
        /// service passes through Initializing first.
        /// </summary>
        public void Start() { status = LocationServiceStatus.Running; }
    }

    /// <summary>No pointer or keys on this machine.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; }
        static Touch[] touches { get; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static Compass compass { get; } = new Compass();
        public static LocationService location { get; } = new LocationService();
    }

    /// <summary>Stored in playerprefs.json under HostSettings.DataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(HostSettings.DataPath, "playerprefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetString(string key, string value) { Set(key, value); }

        public static void Save()
        {
            Directory.CreateDirectory(HostSettings.DataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Handheld
    {
        /// <summary>Stand-in only: how many times Vibrate was called.</summary>
        public static int VibrateCount;

        public static void Vibrate()
        {
            VibrateCount++;
            Debug.Log("vibrate");
        }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1 }

    /// <summary>The IMGUI event; OnGUI is never called here, so current stays null.</summary>
    public class Event
    {
        public static Event current { get; }
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
    }
}
