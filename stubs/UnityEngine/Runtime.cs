// Stand-in for the Unity engine's services (Time, Input, Screen, PlayerPrefs, Application,
// Resources, Debug, Physics, WWW, Handheld, the coroutine yields). Nothing draws, plays sound or
// touches the network; the host sets the input and runs the frames (Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float timeValue, deltaValue, realtime, scale = 1;
        internal static int frame;
        public static float time { get { return timeValue; } }
        public static float deltaTime { get { return deltaValue; } }
        public static float realtimeSinceStartup { get { return realtime; } }
        public static int frameCount { get { return frame; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed public fields here, while in Unity width and height are read-only properties that
        /// follow the actual screen or window size.
        /// </summary>
        public static int width = 1280, height = 800;
    }

    public enum KeyCode { Escape = 27, A = 97, E = 101, Q = 113, T = 116, W = 119 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host presses and releases buttons and keys and moves the pointer between frames; a press
    // or release is seen as "down" or "up" during the next frame only.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        internal static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        // Keys named as strings ("t", "a").
        public static bool GetKey(string name) { return GetKey(KeyOf(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyOf(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyOf(name)); }
        static KeyCode KeyOf(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float f ? f : 0; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : ""; }
        /// <summary>
        /// Does nothing, since values live only in this in-memory dictionary, whereas Unity's Save
        /// writes the preferences to disk.
        /// </summary>
        public static void Save() { }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal object waitingFor;
        internal float resumeTime;
        internal int resumeFrame;
        internal bool done;
    }

    public static class Application
    {
        internal static string levelName = "";
        public static int targetFrameRate = -1;
        public static string loadedLevelName { get { return levelName; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
        /// <summary>
        /// Only logs the address, where Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    // Art is missing: a path that no stand-in registers gives a blank font under "Fonts/" and a
    // blank texture otherwise.
    public static class Resources
    {
        static readonly Dictionary<string, Func<Object>> standIns = new Dictionary<string, Func<Object>>
        {
            { "MogaControllerManager", () => Engine.Prefab("MogaControllerManager", typeof(Moga_ControllerManager)) },
            { "StartUpGameObject", () => Engine.Prefab("StartUpGameObject", typeof(InAppBilling)) },
        };
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static Object Load(string path)
        {
            Object o;
            if (loaded.TryGetValue(path, out o)) return o;
            Func<Object> make;
            if (standIns.TryGetValue(path, out make)) o = make();
            else if (path.StartsWith("Fonts/")) o = new Font();
            else o = new Texture2D();
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return loaded[path] = o;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// A null message throws here because ToString is called on it, while Unity logs a null
        /// message as Null.
        /// </summary>
        public static void LogError(object message) { Engine.errors.Add(message.ToString()); Engine.Write("ERROR " + message); }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    // Colliders are boxes: the object's position, and its scale as the box's size.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, null); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            return Raycast(new Ray(origin, direction), out hit, distance, null);
        }
        internal static bool Raycast(Ray ray, out RaycastHit hit, float distance, GameObject ignore)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (GameObject go in Engine.objects)
            {
                if (go == ignore || go.destroyed || !go.activeInHierarchy) continue;
                Collider c = go.Existing(typeof(Collider)) as Collider;
                if (c == null || !c.enabled) continue;
                float d = Entry(ray, go.transform);
                if (d >= 0 && d <= distance && d < hit.distance) { hit.collider = c; hit.distance = d; }
            }
            return hit.collider != null;
        }
        // The distance along the ray at which it enters the object's box, or -1; as in Unity, a
        // ray that starts inside the box does not hit it.
        internal static float Entry(Ray ray, Transform t)
        {
            Vector3 s = t.lossyScale;
            Quaternion inv = Quaternion.Inverse(t.rotation);
            Vector3 o = inv * (ray.origin - t.position), d = inv * ray.direction;
            float near = float.MinValue, far = float.MaxValue;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-8f)
                {
                    if (Math.Abs(oo[i]) > hh[i]) return -1;
                    continue;
                }
                float a = (-hh[i] - oo[i]) / dd[i], b = (hh[i] - oo[i]) / dd[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near > far || near < 0 ? -1 : near;
        }
    }

    // No connection is made: every request finishes at once with an error.
    public class WWW
    {
        public WWW(string url) { Debug.Log("WWW " + url + ": no connection"); }
        public string error { get { return "no connection"; } }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs, where Unity vibrates the device on phones that support it.
        /// </summary>
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }
}
