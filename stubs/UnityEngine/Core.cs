// Stand-in for the Unity engine's object model (UnityEngine): GameObject, Component, Transform,
// MonoBehaviour with its messages, coroutines and Invoke, and Engine, the host's side that Unity
// itself plays: building a scene's objects as a loaded scene holds them, running frames and
// loading scenes. Written from what the game's scripts call; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference tests false here; in Unity a destroyed object tests false too.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>Copies a GameObject with its components and children, named "(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here; any other Object throws on this cast, while
            // Unity's Instantiate also copies a component with its object.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone's scripts are awoken here even when it is inactive; Unity waits until the
            // clone is active.
            Engine.Activated(copy, true);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activated(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Unity also calls OnEnable after Awake; this stub never calls OnEnable, and skips
            // Awake while Engine.Load builds a scene.
            if (activeInHierarchy) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeInHierarchy) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// Unity's Find also takes a path such as parent/child; here only a whole name matches.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// Unity throws for a tag not defined in the project; here any string just finds nothing.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        /// <summary>Calls the method on every script of this object, as Unity's physics and SendMessage do.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A script without the method is skipped silently; Unity's SendMessage logs an error
            // when nothing receives it.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.awoken = script.started = false;
                copy.components.Add(clone);
            }
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Unity's Transform.Find also follows a path such as a/b; here only direct children match
        /// by name.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Moves this transform under another, keeping its place in the world.</summary>
        public void SetParent(Transform parent)
        {
            Vector3 place = position;
            Quaternion turn = rotation;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            // localScale is left as it was, whereas Unity adjusts it to keep the world scale.
            position = place;
            rotation = turn;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds, a nested coroutine included, waits one frame
            // here; Unity waits for a nested coroutine to finish.
            Engine.Resume(this, routine);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time) => Engine.Wait(this, time, null, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    /// <summary>
    /// The host's side, which Unity plays for a real build: loads a scene's objects, runs frames
    /// (Start, Update, coroutines and Invoke in scaled time), takes input for the next frame and
    /// records the scene and address the game asked for.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static bool loading;
        static int frame;
        static string pending;
        static bool press, release;
        static Vector3 pointer;
        static KeyCode key;
        static Vector3[] touches = new Vector3[0];

        /// <summary>Scene names in the order first loaded; Application.loadedLevel indexes them.</summary>
        public static readonly List<string> BuildScenes = new List<string>();
        public static string Scene, SceneAsked, OpenedURL;

        class Timer
        {
            public MonoBehaviour owner;
            public float left;
            public int frame;
            public IEnumerator routine;
            public string method;
        }

        /// <summary>Clears the objects, waits, time, input, screen and what was recorded.</summary>
        public static void Reset()
        {
            objects.Clear();
            timers.Clear();
            BuildScenes.Clear();
            Scene = SceneAsked = OpenedURL = pending = null;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            Screen.SetResolution(960, 640, true);
            Input.axes.Clear();
            Input.mousePosition = Vector3.zero;
            press = release = false;
            key = KeyCode.None;
            touches = new Vector3[0];
        }

        /// <summary>
        /// Destroys the current scene's objects and builds the next one: objects made and fields
        /// set in build, then Awake on every script of an active object, as a scene load does.
        /// </summary>
        public static void Load(string scene, Action build)
        {
            objects.Clear();
            timers.Clear();
            Scene = scene;
            if (!BuildScenes.Contains(scene)) BuildScenes.Add(scene);
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject o in objects.ToList())
                if (o.activeInHierarchy) foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) Awake(script);
        }

        public static void Press(Vector3 at) { press = true; pointer = at; }
        public static void Release(Vector3 at) { release = true; pointer = at; }
        public static void Key(KeyCode down) => key = down;
        public static void Touch(params Vector3[] at) => touches = at;
        public static void Axis(string name, float value) => Input.axes[name] = value;

        /// <summary>Runs one frame of the given length in seconds; a requested scene loads at its end.</summary>
        public static void Frame(float seconds = 1f / 60)
        {
            Input.Next(press, release, pointer, key, touches);
            press = release = false;
            key = KeyCode.None;
            touches = new Vector3[0];
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
                if (!script.started && Runs(script)) { script.started = true; Call(script, "Start"); }
            foreach (MonoBehaviour script in scripts)
                if (script.started && Runs(script)) Call(script, "Update");
            foreach (Timer timer in timers.ToList())
            {
                if (timer.frame == frame || !timers.Contains(timer) || (timer.left -= Time.deltaTime) > 1e-4f) continue;
                timers.Remove(timer);
                if (timer.routine != null) Resume(timer.owner, timer.routine);
                else Call(timer.owner, timer.method);
            }
            if (pending != null) { string scene = pending; pending = null; Load(scene, () => { }); }
        }

        /// <summary>Runs frames of 1/60 s until the given time has passed.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 1f / 60) Frame();
        }

        internal static void LoadScene(string scene) => SceneAsked = pending = scene;

        static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy && objects.Contains(script.gameObject);

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour script && !script.awoken && !loading)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        internal static void Activated(GameObject o, bool on)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Awake(script);
                else if (script.awoken && script.enabled)
                {
                    timers.RemoveAll(t => t.owner == script && t.routine != null);
                    Call(script, "OnDisable");
                }
            }
            foreach (Transform child in o.transform.children.ToList())
                if (child.gameObject.activeSelf) Activated(child.gameObject, on);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) Wait(owner, routine.Current is WaitForSeconds w ? w.seconds : 0, routine, null);
        }

        internal static void Wait(MonoBehaviour owner, float seconds, IEnumerator routine, string method) =>
            timers.Add(new Timer { owner = owner, left = seconds, frame = frame, routine = routine, method = method });

        /// <summary>Calls a script's message by name, private ones too; a missing one is skipped.</summary>
        internal static void Call(Component script, string method, params object[] args)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
