// Stand-in for the Unity engine (see Object.cs): its value types and static services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return zero - a; }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// This stub compares each component exactly, while Unity's operator compares within a
        /// small tolerance.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host for one frame: the key pressed, the touches and where the finger is.
        /// </summary>
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This stub always gives 1080, while Unity gives the real screen's width.
        /// </summary>
        public static int width { get { return 1080; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>
        /// This stub only clears isPlaying, which ends the host's command loop; Unity closes the
        /// player.
        /// </summary>
        public static void Quit()
        {
            isPlaying = false;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// The label of the button the host pressed this frame, until a button takes it.
        /// </summary>
        public static string pressed;

        /// <summary>
        /// The rect is ignored and nothing is drawn. The button is true only for the label the host
        /// named this frame, and only once, because the first matching call clears it.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            if (text != pressed) return false;
            pressed = null;
            return true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        /// <summary>
        /// The host's file for the values, read now and written by Save; with none they live in
        /// memory only.
        /// </summary>
        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] pair = line.Split('=');
                values[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// Writes key=value lines to the host's file; after an in-memory load it writes nothing.
        /// </summary>
        public static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>
    /// Plays nothing aloud: Play logs the clip, which then plays for its length in real time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        float endTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get { return Time.realtimeSinceStartup < endTime; } }

        public override bool enabled
        {
            get { return base.enabled; }
            set
            {
                base.enabled = value;
                if (!value) Stop();
                // Unity's default playOnAwake plays the clip again when the source is enabled.
                else if (clip != null) Play();
            }
        }

        public void Play()
        {
            if (!enabled) return;
            Debug.Log(name + " plays " + clip.name);
            endTime = Time.realtimeSinceStartup + clip.length;
        }

        public void Stop()
        {
            endTime = 0;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class AsyncOperation
    {
        internal string sceneName;

        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Stays at 0.9 from the request until the load at the end of the frame, while Unity's
        /// progress climbs from 0.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0.9f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The host's builders by scene name: each creates a scene's objects and sets their fields.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static AsyncOperation pending;
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = new AsyncOperation { sceneName = sceneName };
            return pending;
        }

        /// <summary>
        /// At the end of a frame, the scene asked for replaces every object not kept on load.
        /// </summary>
        internal static void LoadPending()
        {
            AsyncOperation operation = pending;
            if (operation == null || !operation.allowSceneActivation) return;
            pending = null;
            foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null && !go.keepOnLoad).ToArray())
            {
                go.Destroy();
            }
            active.name = operation.sceneName;
            builders[operation.sceneName]();
            Engine.Wake();
            operation.isDone = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
        public int resizeTextMinSize { get; set; }
        public int resizeTextMaxSize { get; set; }
    }

    public class Image : Behaviour
    {
    }
}
