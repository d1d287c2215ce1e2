// Stand-in for the Unity engine (namespace UnityEngine), which does not run here: objects and
// components, the frame loop, coroutines, scene loading, PlayerPrefs, time, screen, application,
// audio, lights, cameras and materials, with only the members that src/ calls. Engine is the
// stand-in's own host side, not Unity's: the example and the tests build scenes and run frames
// through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The builder of each scene, by name, that SceneManager.LoadSceneAsync runs.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int>();
        public static readonly List<string> Log = new List<string>();
        /// <summary>Gets each log line as it happens.</summary>
        public static Action<string> Echo;
        public static bool Quit;
        public static string SceneName = "";

        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static AsyncOperation loading;
        static string loadingName;
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;
        internal static IEnumerable<GameObject> Active => objects.Where(o => o.activeSelf);

        /// <summary>An empty scene, time 0, no keys and no log.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            routines.Clear();
            Prefs.Clear();
            Log.Clear();
            loading = null;
            SceneName = "";
            Quit = false;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        public static void Write(string line)
        {
            Log.Add(line);
            Echo?.Invoke(line);
        }

        internal static void Add(GameObject o) => objects.Add(o);

        /// <summary>Drops the loaded scene's objects and runs the builder of the named one.</summary>
        public static void LoadScene(string name)
        {
            objects = new List<GameObject>();
            routines.Clear();
            SceneName = name;
            Scenes[name]();
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            if (!Scenes.ContainsKey(name))
            {
                Write("Error: no scene named " + name);
                return null;
            }
            loadingName = name;
            return loading = new AsyncOperation();
        }

        /// <summary>One frame of dt seconds: loading, Start, FixedUpdate, Update, coroutines, LateUpdate.</summary>
        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            if (loading != null && (loading.progress = Math.Min(1f, loading.progress + 0.25f)) >= 1f)
            {
                loading.isDone = true;
                loading = null;
                LoadScene(loadingName);
            }
            var live = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var method in new[] { "FixedUpdate", "Update" })
                foreach (var b in live.Where(b => b.started && Live(b)))
                    Call(b, method);
            foreach (var r in routines.ToList())
            {
                if (r.owner.gameObject?.activeSelf != true)
                    routines.Remove(r);
                else if (frame > r.frame && r.ready())
                    Guard(r.owner, "coroutine", () => Step(r));
            }
            foreach (var b in live.Where(b => b.started && Live(b)))
                Call(b, "LateUpdate");
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf;

        static void Call(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
            if (m != null)
                Guard(b, method, () => m.Invoke(b, null));
        }

        /// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
        static void Guard(MonoBehaviour b, string where, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Write("Error: " + e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message);
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public Func<bool> ready;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            switch (r.body.Current)
            {
                case WaitForSeconds wait:
                    float until = Time.time + wait.seconds;
                    r.ready = () => Time.time >= until;
                    break;
                case AsyncOperation op:
                    r.ready = () => op.isDone;
                    break;
                default:
                    r.ready = () => true;
                    break;
            }
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// In this stub this is only a null check; Unity's bool operator also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            c.name = name;
            if (c is Transform t)
            {
                // As in Unity, a RectTransform takes the place of the Transform.
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>Calls the method on each component that has it, the value converted to its parameter.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var c in components)
            {
                var m = c.GetType().GetMethod(methodName, Engine.Any);
                if (m == null)
                    continue;
                m.Invoke(c, new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) });
                received = true;
            }
            if (!received)
                Engine.Write("Error: SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name) => Engine.Active.FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Active.FirstOrDefault(o => o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing in this stub, where Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Keys live only in Engine.Prefs in this stub, and the engine does not save them as
        /// Unity's PlayerPrefs are saved; here only Program.cs writes them to a file.
        /// </summary>
        public static int GetInt(string key) => Engine.Prefs.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and settable here, where Unity's Screen.width and Screen.height are
        /// read-only and report the real screen.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// A settable field here; Unity's Application.platform is read-only and reports the device
        /// the player runs on.
        /// </summary>
        public static RuntimePlatform platform;

        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Write("open " + url);

        public static void Quit()
        {
            Engine.Write("quit");
            // Only sets Engine.Quit, which stops Program.cs's loop and Scenes.Wait; Unity would
            // close the player.
            Engine.Quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString());
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class MeshRenderer : Component
    {
        Material own;

        /// <summary>
        /// Gives a fresh, empty Material on first use, where Unity copies the renderer's shared
        /// material.
        /// </summary>
        public Material material => own ??= new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out var value) ? value : default;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color black => new Color(0, 0, 0);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// Logs the clip's name instead of playing any sound.
        /// </summary>
        public void Play() => Engine.Write("sound " + clip?.name);

        public void PlayOneShot(AudioClip one) => Engine.Write("sound " + one?.name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here; Unity's HeaderAttribute keeps it in its header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        /// <summary>
        /// The height is dropped here; Unity's SpaceAttribute keeps it in its height field.
        /// </summary>
        public SpaceAttribute(float height)
        {
        }
    }
}
