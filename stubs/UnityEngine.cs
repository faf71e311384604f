// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, and
// Engine, the player's frame loop: Awake and OnEnable when a component is added, Start before its
// first Update, Update on active objects, coroutines on scaled time, Destroy and LoadLevel at the
// frame's end, a fixed frame of 1/60 s times timeScale. Device effects are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is queued for removal; destroying a component does nothing in this
            // stub, while Unity removes that component.
            if (obj is GameObject gameObject)
            {
                Engine.destroying.Add((gameObject, Time.time + t));
            }
        }

        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            // Only the component types are copied, each as a fresh instance with its default
            // fields, and children are not cloned; Unity copies field values, position and the
            // whole hierarchy.
            foreach (Component component in prefab.components.Where(c => !(c is Transform)))
            {
                copy.AddComponent(component.GetType());
            }
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active().Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        readonly bool inScene;

        public GameObject(string name) : this(name, true) { }

        // A prefab that Resources loads is not in the scene: nothing finds it and nothing runs on it.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        /// <summary>
        /// No OnEnable or OnDisable runs, and children of an inactive object stay findable; in
        /// Unity, deactivating a parent also hides its children.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Awake and OnEnable run even on an inactive object; Unity waits until that object is
            // activated.
            if (inScene)
            {
                Engine.Call(component, "Awake");
                Engine.Call(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are included, unlike Unity's default, which skips them.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void Translate(Vector3 translation) { position = position + translation; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // worldPositionStays is ignored and position is never made relative to the parent,
            // unlike Unity.
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the routine up to its first yield now, as the engine does; Engine resumes it later.
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        // The state that Play was last asked for; there is no animation to run.
        public string playing;

        public void Play(string stateName) { playing = stateName; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer { }

    public class MeshRenderer : Renderer
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Vector2 textureOffset;

        public void SetTextureOffset(string name, Vector2 offset) { textureOffset = offset; }
    }

    public class Sprite : Object { }

    public class ScriptableObject : Object { }

    // Reads Resources/<path>.json beside the program: an asset names its type and sets its fields
    // (an AudioClip is a blank placeholder of that name); a prefab lists its tag and components.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            JsonElement json = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
            string name = Path.GetFileName(path);
            if (json.TryGetProperty("components", out JsonElement components))
            {
                GameObject prefab = new GameObject(name, false);
                if (json.TryGetProperty("tag", out JsonElement tag))
                {
                    prefab.tag = tag.GetString();
                }
                foreach (JsonElement component in components.EnumerateArray())
                {
                    prefab.AddComponent(Engine.FindType(component.GetString()));
                }
                return prefab;
            }
            Object asset = (Object)Activator.CreateInstance(Engine.FindType(json.GetProperty("type").GetString()));
            asset.name = name;
            foreach (JsonProperty property in json.EnumerateObject())
            {
                FieldInfo field = asset.GetType().GetField(property.Name);
                if (field != null)
                {
                    field.SetValue(asset, field.FieldType == typeof(AudioClip)
                        ? new AudioClip { name = property.Value.GetString() }
                        : property.Value.Deserialize(field.FieldType));
                }
            }
            return asset;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Always Android here, whatever machine the program runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }

        // Where PlayerPrefs and screenshots are kept; a setting, so that tests can use their own folder.
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tower-bird");

        public static void Quit()
        {
            Console.WriteLine("[device] quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) { Console.WriteLine("[device] open " + url); }

        public static void LoadLevel(int index) { Engine.levelToLoad = index; }

        // A bare file name lands in persistentDataPath, as on a phone, once the frame has ended.
        public static void CaptureScreenshot(string filename) { Engine.screenshot = filename; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Whole numbers by key, in a file in persistentDataPath that Save writes.
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = value; }

        /// <summary>
        /// Only Save writes the file, so values set without it are lost at exit; Unity also writes
        /// PlayerPrefs when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        internal static void Forget() { loadedFrom = null; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    /// <summary>
    /// The player's part, which Unity itself does: the scene's objects, the frame loop and the
    /// levels that LoadLevel opens. Not a Unity API; the example and the tests drive it.
    /// </summary>
    public static class Engine
    {
        public static readonly List<Action> levels = new List<Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject gameObject, float at)> destroying = new List<(GameObject, float)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int? levelToLoad;
        internal static string screenshot;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>A fresh start of the player: no objects, no levels, time at 0.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            waiting.Clear();
            keysDown.Clear();
            levels.Clear();
            levelToLoad = null;
            screenshot = null;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.Forget();
        }

        /// <summary>Builds the level now; Application.LoadLevel asks for this at the frame's end.</summary>
        public static void Open(int level)
        {
            Application.loadedLevel = level;
            levels[level]();
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) { keysDown.Add(key); }

        /// <summary>Runs as many frames as the given seconds hold, at least one.</summary>
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (var routine in waiting.Where(w => w.at <= Time.time).ToList())
            {
                waiting.Remove(routine);
                // A routine goes on while its object is inactive, as long as the object has not
                // been removed; Unity stops the coroutines of a deactivated object.
                if (objects.Contains(routine.owner.gameObject))
                {
                    Resume(routine.owner, routine.routine);
                }
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            if (screenshot != null)
            {
                string path = Path.Combine(Application.persistentDataPath, screenshot);
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllBytes(path, new byte[0]);
                Console.WriteLine("[device] screenshot (blank, no renderer) " + path);
                screenshot = null;
            }
            foreach (var dying in destroying.Where(d => d.at <= Time.time).ToList())
            {
                // No OnDestroy runs, and the object's children stay in the scene and findable;
                // Unity destroys the children too and calls OnDestroy.
                destroying.Remove(dying);
                objects.Remove(dying.gameObject);
                dying.gameObject.transform.parent?.children.Remove(dying.gameObject.transform);
            }
            keysDown.Clear();
            if (levelToLoad is int level)
            {
                levelToLoad = null;
                objects.RemoveAll(g => !g.keepOnLoad);
                Open(level);
            }
        }

        internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeSelf); }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than WaitForSeconds, a nested routine included, counts as a
                // one-frame wait; Unity would run a nested routine to its end first.
                float delay = routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
                waiting.Add((owner, routine, Time.time + delay));
            }
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
        }
    }
}
