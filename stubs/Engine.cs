// Stand-in for the game engine's scripting API, not the engine itself: objects, components,
// messages, coroutines, frames and level loads, written from what the scripts in src/ call.
// The start in example/ and the tests play the host's part through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool doomed, destroyed;

        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.alive;

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        public static Object[] FindObjectsOfType(Type type) => Engine.Live().Where(type.IsInstanceOfType).ToArray();

        /// <summary>
        /// Copies only this object's own components, shallowly, and no children, and the clone has
        /// no parent, unlike Unity, which clones the whole hierarchy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name) { active = source.active };
            clone.transform.localScale = source.transform.localScale;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component part in source.components.Where(part => !(part is Transform)))
            {
                clone.Attach((Component)part.MemberwiseClone());
            }
            return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => obj.doomed = true;

        public static void DontDestroyOnLoad(Object obj) => (obj as GameObject ?? ((Component)obj).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component part)
        {
            part.gameObject = this;
            part.awoken = part.started = false;
            components.Add(part);
            return part;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(part => type.IsInstanceOfType(part));

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children)
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        public void SendMessage(string methodName) => SendMessage(methodName, new object[0]);

        public void SendMessage(string methodName, object value) => SendMessage(methodName, new[] { value });

        /// <summary>
        /// A message that no component answers is dropped silently here, unlike Unity, whose
        /// default options log an error.
        /// </summary>
        void SendMessage(string methodName, object[] args)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, args);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        internal override bool alive => !destroyed && gameObject.alive;

        public Transform transform => gameObject.transform;
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
        // Calls the method of that name that takes the most of the given arguments, if there is one.
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= args.Length)
                .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (method != null)
            {
                Begin(method.Invoke(this, args.Take(method.GetParameters().Length).ToArray()));
            }
        }

        internal object Begin(object result)
        {
            if (result is IEnumerator routine)
            {
                Engine.StartCoroutine(this, routine);
            }
            return result;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Plays the host's part: runs frames, and holds the state that a reset clears between tests.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;
        }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            time = 0;
            frameCount = 0;
            quit = false;
            Time.timeScale = 1f;
            Application.loadedLevel = 0;
            Application.pending.Clear();
            Input.ResetInputAxes();
            Input.mousePosition = default(Vector3);
            Physics.ignored.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            // Awake waits for the next frame here and runs in the same pass as Start, unlike
            // Unity, which calls it as soon as a component is added to an active object.
            Each(b => !b.awoken, b => b.awoken = true, "Awake");
            Each(b => b.awoken && !b.started, b => b.started = true, "Start");
            // FixedUpdate runs once every frame, even while timeScale is 0, unlike Unity, which
            // runs it per fixed step and not at all while time is frozen.
            Each(b => b.started, b => { }, "FixedUpdate");
            Each(b => b.started, b => { }, "Update");
            // Routines keep running when their object is inactive, unlike Unity, which stops a
            // behaviour's coroutines when its object is deactivated.
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frameCount && routine.at <= time)
                {
                    Step(routine);
                }
            }
            Remove(o => o.doomed);
            List<int> loads = Application.pending.ToList();
            Application.pending.Clear();
            foreach (int level in loads)
            {
                Application.loadedLevel = level;
                Remove(o => !Kept(o));
                Console.WriteLine("Level loaded: " + Application.levels[level]);
                Each(b => true, b => { }, "OnLevelWasLoaded", level);
            }
            Input.keysDown.Clear();
            Input.mouseDown.Clear();
        }

        // Live components on active objects, in the order they were made.
        internal static IEnumerable<Component> Live() =>
            objects.Where(o => o.active && o.alive).SelectMany(o => o.components).Where(part => part.alive);

        static void Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> mark, string methodName, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Live().OfType<MonoBehaviour>().ToList())
            {
                // Checked again: an earlier call in this pass may have hidden or removed it.
                if (behaviour.alive && behaviour.gameObject.active && due(behaviour))
                {
                    mark(behaviour);
                    behaviour.Call(methodName, args);
                }
            }
        }

        static bool Kept(GameObject obj) => obj.kept || (obj.transform.parent != null && Kept(obj.transform.parent.gameObject));

        static void Remove(Func<GameObject, bool> gone)
        {
            foreach (GameObject obj in objects.Where(gone).ToList())
            {
                obj.destroyed = true;
            }
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => !r.owner.alive);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled time.
        static void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.frame = frameCount;
                routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
            }
            else
            {
                routines.Remove(routine);
            }
        }
    }

    public static class Application
    {
        // The scene order, a data file shipped with the game.
        internal static readonly List<string> levels =
            File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt")).Where(line => line.Length > 0).ToList();
        // Loads asked for this frame, in order.
        internal static readonly List<int> pending = new List<int>();

        public static int loadedLevel { get; internal set; }

        public static bool isLoadingLevel => pending.Count > 0;

        public static void LoadLevel(string name) => LoadLevel(levels.IndexOf(name));

        // Carried out at the end of the frame; an index outside the scene order loads nothing.
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < levels.Count)
            {
                pending.Add(index);
            }
        }

        public static void Quit()
        {
            Engine.quit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime => Engine.frameTime * timeScale;
    }

    public enum KeyCode { Escape }

    /// <summary>
    /// Keys held, keys and mouse buttons pressed this frame, and the cursor: set by the start or a test.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<string> keysHeld = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseDown = new HashSet<int>();
        public static Vector3 mousePosition;

        public static bool anyKeyDown => keysDown.Count > 0;

        public static bool GetKey(string name) => keysHeld.Contains(name);

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);

        public static void ResetInputAxes()
        {
            keysHeld.Clear();
            keysDown.Clear();
            mouseDown.Clear();
        }
    }
}
