// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// and the example (as the engine's host) call. Engine is the host's side: the scene's objects, the
// layout of each scene and the frame loop. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Layouts = new Dictionary<string, Action>();
        public static string Scene;
        public static string Pending;

        /// <summary>
        /// One frame: a scene that LoadScene asked for replaces the current one first; then each new
        /// script's Start, then every script's Update, called by name as the engine does.
        /// </summary>
        public static void Frame()
        {
            if (Pending != null)
            {
                Objects.Clear();
                Scene = Pending;
                Pending = null;
                Console.WriteLine("Scene " + Scene);
                if (Layouts.TryGetValue(Scene, out Action layout)) layout();
            }
            List<MonoBehaviour> scripts = Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.Started))
            {
                script.Started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts) Call(script, "Update");
        }

        static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject
    {
        public string name;
        public readonly GameObject parent;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> Components = new List<Component>();

        /// <summary>
        /// Unity's constructor takes component types and leaves parenting to the Transform. This
        /// one takes a parent that can't change afterwards, and it adds the object to the current
        /// scene's list.
        /// </summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            transform.gameObject = this;
            Engine.Objects.Add(this);
        }

        public string Path => parent == null ? name : parent.Path + "/" + name;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        /// <summary>By name, or, where the name holds '/', by the end of the object's path.</summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => ("/" + o.Path).EndsWith("/" + name));
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("AudioSource.Play " + gameObject.name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class Texture2D
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
    }

    public static class Screen
    {
        /// <summary>
        /// Always 720 by 1280, unlike Unity, where Screen gives the size of the real display.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys that the host holds down in the current frame.</summary>
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        /// <summary>
        /// Held is filled and cleared by the host, unlike Unity, which reads the device.
        /// </summary>
        public static bool GetKey(KeyCode key) => Held.Contains(key);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static NetworkReachability? reachability;

        /// <summary>The version that the game's build file sets.</summary>
        public static string version => Assembly.Load("Assembly-CSharp").GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion.Split('+')[0];

        /// <summary>This machine's network state, unless a test has set it.</summary>
        public static NetworkReachability internetReachability
        {
            // Unity's property is read-only. Here, once a value is set, it replaces the machine's
            // state from then on.
            get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            set => reachability = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept as key=value lines in the file that GUNDU_PREFS names, so values last across starts.</summary>
    public static class PlayerPrefs
    {
        static string FileName => Environment.GetEnvironmentVariable("GUNDU_PREFS") ?? Path.Combine(Path.GetTempPath(), "gundu-prefs.txt");

        static Dictionary<string, string> Load() => File.Exists(FileName)
            ? File.ReadLines(FileName).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Set(string key, object value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value.ToString();
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// Every Set rewrites the file at once, whereas Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Button : Component
    {
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the start of the next frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Engine.Pending = sceneName;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowLeaderboardUI();
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
        Texture2D image { get; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Named only by a script's `using`.</summary>
    public class GameCenterPlatform { }
}
