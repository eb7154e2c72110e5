// Stand-in for the Unity engine's core (namespace UnityEngine), which can't be had here: game
// objects, components, scripts, transforms, the frame loop, time, input, screen, the log,
// quitting and saved preferences, each done plainly. Nothing is drawn. Engine is the host's part:
// it runs one frame at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";

        // Copies a game object and its components into the scene (the engine's prefab copy).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the object's own components are copied, not its children, unlike Unity, which
            // copies the whole hierarchy. Anything other than a GameObject fails this cast, while
            // Unity can copy single components and assets too.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.components.Add(c.CopyTo(copy));
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy =>
            active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Renderer renderer => GetComponent<Renderer>();

        // Adds a component as the editor does; a script's public arrays start empty and its
        // public strings "", as the engine's serializer leaves them.
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            // No Awake or OnEnable is called here, unlike Unity, which calls Awake as soon as a
            // script is added to an active object. Here a script's first call is Start in the next
            // Frame.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null && f.FieldType.IsArray)
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.GetValue(c) == null && f.FieldType == typeof(string))
                    f.SetValue(c, "");
            components.Add(c);
            return c;
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName) => Send(methodName, new object[0]);
        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

        // Calls the method on every script of the object, enabled or not.
        void Send(string methodName, object[] value)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= value.Length);
                if (method == null) continue;
                received = true;
                Engine.Call(script, method, method.GetParameters().Length == 0 ? null : value);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public Collider collider => gameObject.GetComponent<Collider>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Camera camera => gameObject.GetComponent<Camera>();
        public Light light => gameObject.GetComponent<Light>();

        public bool active
        {
            get => gameObject.active;
            set => gameObject.active = value;
        }

        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        internal virtual Component CopyTo(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour c = (MonoBehaviour)base.CopyTo(owner);
            c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        // A child keeps its place in the world when it is parented, then follows its parent.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform = value;
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward
        {
            get => rotation * new Vector3(0, 0, 1);
            set => rotation = Quaternion.LookRotation(value);
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void Rotate(Vector3 eulerAngles, Space relativeTo) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulerAngles) * rotation : rotation * Quaternion.Euler(eulerAngles);
    }

    public enum Space { World, Self }

    public enum KeyCode { D, E, I, L, M, N, P, R, U }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    // The host's part of the engine: the scene's objects and the frame loop.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        // An object kept out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // Empties the scene and sets time, input and sound back, for a new scene.
        public static void Clear()
        {
            objects.Clear();
            Time.now = 0;
            Time.deltaTime = 0;
            Input.Release();
            Input.acceleration = Vector3.zero;
            Input.mousePosition = Vector3.zero;
            Application.quitRequested = false;
            AudioListener.volume = 1;
        }

        // One frame: bodies move, Start for each script new or newly enabled, then Update,
        // LateUpdate, and OnPreCull for scripts on cameras; inactive objects and disabled
        // scripts get no calls. A key or mouse press lasts one frame.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            foreach (Rigidbody body in Live<Rigidbody>()) body.Move(deltaTime);
            List<MonoBehaviour> scripts = Live<MonoBehaviour>();
            foreach (MonoBehaviour s in scripts)
                if (!s.started && s.enabled && s.gameObject.activeInHierarchy)
                {
                    s.started = true;
                    Call(s, "Start");
                }
            Run(scripts, "Update");
            Run(scripts, "LateUpdate");
            Run(scripts.Where(s => s.camera != null).ToList(), "OnPreCull");
            Input.Release();
        }

        static List<T> Live<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Run(List<MonoBehaviour> scripts, string method)
        {
            foreach (MonoBehaviour s in scripts)
                if (s.started && s.enabled && s.gameObject.activeInHierarchy) Call(s, method);
        }

        static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) Call(script, method, null);
        }

        // As in the engine, a script's exception goes to the log and the frame goes on.
        internal static void Call(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; set; }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
        public static bool GetKey(string name) => pressed.Contains(name);
        /// <summary>
        /// Only button 0 is ever down here, while Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        // The host presses a key (a KeyCode name, or up, down, left, right) for the next frame.
        public static void PressKey(string key) => pressed.Add(key);

        // The host presses the mouse at a screen point for the next frame.
        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        internal static void Release()
        {
            pressed.Clear();
            mouseDown = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 x 480 here, unlike Unity, where these give the real window
        /// size.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Unity ends the player here. This stub only sets a flag that Program's loop checks
            // before reading the next command.
            quitRequested = true;
        }
    }

    // Kept in a file, one "key<TAB>value" a line, written on each change.
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        // The host names the file that holds the preferences.
        public static void Open(string file)
        {
            path = file;
            values = null;
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] pair = line.Split('\t');
                        values[pair[0]] = int.Parse(pair[1]);
                    }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
    }
}
