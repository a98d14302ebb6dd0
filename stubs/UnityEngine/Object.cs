// Stand-in for the Unity engine, not Unity itself: only the part of its API that the game's
// scripts call, and the few members that the host in player/ uses to build scenes, feed input and
// run frames. Nothing is drawn, and there is no physics beyond the contacts the host reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for an object that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// At once, as DestroyImmediate, rather than at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            ((GameObject)obj).Destroy();
        }

        /// <summary>
        /// Keeps the root of the object's GameObject, with all below it, across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform root = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The components of type T on active objects, in the order the objects were made.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The first active object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks at this object, active or not, then down through its active children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Send(script, methodName, value);
            }
        }

        internal void Destroy()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (Transform child in transform)
            {
                child.gameObject.Destroy();
            }
            foreach (Component component in components)
            {
                component.destroyed = true;
                Engine.Send(component, "OnDestroy");
            }
            transform.SetParent(null);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return this && enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield now, and on from there in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        int frame;
        float time;

        internal bool ready { get { return Time.frameCount >= frame && Time.time >= time; } }

        /// <summary>
        /// null waits for the next frame, WaitForSeconds for that much scaled time.
        /// </summary>
        internal void Step()
        {
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            if (!more)
            {
                Engine.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            frame = Time.frameCount + 1;
            time = Time.time + (wait == null ? 0 : wait.seconds);
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public int childCount { get { return children.Count; } }

        /// <summary>
        /// The parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward { get { return Facing(0); } }
        public Vector3 right { get { return Facing(90); } }

        /// <summary>
        /// The unit vector on the ground turned by the y angle of localEulerAngles plus turn.
        /// </summary>
        Vector3 Facing(float turn)
        {
            double angle = (localEulerAngles.y + turn) * Math.PI / 180;
            return new Vector3((float)Math.Sin(angle), 0, (float)Math.Cos(angle));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// The host's side of the stand-in: runs frames and starts a fresh engine.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One frame of that many seconds on the device's clock: Start where it is due, the
        /// host's input, Update, OnGUI, the coroutines, then the scene load that the frame asked
        /// for.
        /// </summary>
        public static void Frame(float seconds, Action input = null)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Wake();
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (script.isActiveAndEnabled && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            if (input != null) input();
            SendToAll("Update");
            SendToAll("OnGUI");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner) coroutines.Remove(coroutine);
                else if (coroutine.ready) coroutine.Step();
            }
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>
        /// Destroys every object and forgets the PlayerPrefs, the time scale and any scene load.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null).ToArray())
            {
                go.Destroy();
            }
            coroutines.Clear();
            SceneManagement.SceneManager.pending = null;
            PlayerPrefs.Load(null);
            Time.timeScale = 1;
            Application.isPlaying = true;
        }

        /// <summary>
        /// Awake, once, for the scripts on active objects.
        /// </summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (script && !script.awake)
                {
                    script.awake = true;
                    Send(script, "Awake");
                }
            }
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (script.isActiveAndEnabled) Send(script, message);
            }
        }

        /// <summary>
        /// Calls the method, public or not, if the object has it; an exception in it is logged, as
        /// the engine does, and the frame goes on.
        /// </summary>
        public static void Send(Object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (method != null) method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
