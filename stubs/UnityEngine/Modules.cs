// Stand-in for the Unity engine's services (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement): input, screen, time, application, scenes, PlayerPrefs, Resources,
// box raycasts, camera, audio, animation, renderers and UI, with the members the game's scripts
// call. Written from those calls; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum RuntimePlatform { Android }
    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public struct Touch
    {
        public Vector3 position;
    }

    /// <summary>The input of the current frame, as Engine set it for that frame.</summary>
    public static class Input
    {
        static bool down, up;
        static KeyCode key;
        static Vector3[] touches = new Vector3[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Length;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static Touch GetTouch(int index) => new Touch { position = touches[index] };
        public static bool GetKeyDown(KeyCode code) => code == key;
        /// <summary>
        /// An axis never set reads 0 here, where Unity throws for an axis missing from its input
        /// settings. A set value applies at once, without Unity's smoothing for keys.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        internal static void Next(bool press, bool release, Vector3 pointer, KeyCode code, Vector3[] touched)
        {
            down = press;
            up = release;
            mousePosition = pointer;
            key = code;
            touches = touched;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 640;
        public static ScreenOrientation orientation { get; set; }

        /// <summary>
        /// The fullscreen flag is ignored and the size changes at once; Unity applies it after the
        /// current frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Always Android, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel => Engine.BuildScenes.IndexOf(Engine.Scene);
        public static void OpenURL(string url) => Engine.OpenedURL = url;
        public static void LoadLevel(string name) => Engine.LoadScene(name);
        public static void LoadLevel(int index) => Engine.LoadScene(Engine.BuildScenes[index]);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    /// <summary>Assets from the Resources folder that ships beside the game's output.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
            // A found asset comes back empty except for its name.
            return found ? new T { name = path } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        /// <summary>
        /// The nearest enabled box collider of an active object that the ray enters within the
        /// distance; boxes are axis-aligned, at the object's position plus center, size times scale.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                Vector3 center = box.transform.position + box.center, half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
                float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float from = ray.origin[i] - center[i], d = ray.direction[i], e = Math.Abs(half[i]);
                    if (d == 0)
                    {
                        if (Math.Abs(from) > e) enter = float.PositiveInfinity;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min((-e - from) / d, (e - from) / d));
                    leave = Math.Min(leave, Math.Max((-e - from) / d, (e - from) / d));
                }
                if (box.enabled && enter >= 0 && enter <= leave && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = enter };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Orthographic, looking along +z, its position at the screen's centre.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        float Unit => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// Always orthographic and facing +z, whatever the rotation; a new Unity camera is
        /// perspective.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position +
            new Vector3((position.x - Screen.width / 2f) * Unit, (position.y - Screen.height / 2f) * Unit, 0), Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3((position.x - transform.position.x) / Unit + Screen.width / 2f,
            (position.y - transform.position.y) / Unit + Screen.height / 2f, position.z - transform.position.z);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays its clip for the clip's length in game time, or until stopped when looping.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// playOnAwake is never acted on: nothing starts at Awake, unlike Unity.
        /// </summary>
        public bool loop, playOnAwake = true;
        public float volume = 1;
        float started = float.NaN;

        /// <summary>
        /// The clip runs out in scaled game time; Unity's audio ignores Time.timeScale.
        /// </summary>
        public bool isPlaying => clip != null && !float.IsNaN(started) && (loop || Time.time - started < clip.length);
        public void Play() => started = Time.time;
        public void Stop() => started = float.NaN;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float speed = 1;
    }

    /// <summary>Clips by name; the one last played counts as playing.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public AnimationClip clip;

        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
        public AnimationClip GetClip(string name) => states.TryGetValue(name, out AnimationState state) ? state.clip : null;
        /// <summary>
        /// A clip counts as playing until another is played, even past its length; Unity stops a
        /// non-looping clip at its end.
        /// </summary>
        public bool IsPlaying(string name) => playing == name;

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] shared = { new Material() };
        bool own;

        /// <summary>
        /// The getter copies only the array, so it returns the same Material objects; Unity's
        /// getter gives the renderer its own copies.
        /// </summary>
        public Material[] materials { get => (Material[])shared.Clone(); set { shared = (Material[])value.Clone(); own = false; } }

        /// <summary>The renderer's own copy of its first material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!own) shared[0] = new Material(shared[0]);
                own = true;
                return shared[0];
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
