// Stand-in for the Unity engine (UnityEngine): scene objects, behaviours and the frame loop, with
// only the members that the game's scripts call. A host builds the scenes and runs the frames.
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
        /// Tests only for a null reference, unlike Unity, where an object that has been destroyed
        /// also counts as null.
        /// </summary>
        public static bool operator !(Object o) => o is null;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Application.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                Wake(this);
        }

        static void Wake(GameObject g)
        {
            if (!g.activeSelf)
                return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                b.Wake();
            foreach (Transform child in g.transform)
                Wake(child.gameObject);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Wake();
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>
        /// Matches the whole name only, unlike Unity, where a name holding a slash is followed as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Application.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that no object has gives null for any string, unlike Unity, which throws when the
        /// tag is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Application.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.Cast<Transform>().Where(c => c.gameObject.activeInHierarchy)
                .Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awake, started;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                // Setting it false sends nothing, and SetActive(false) sends nothing either,
                // unlike Unity, which calls OnDisable in both cases.
                if (value && !was && gameObject.activeInHierarchy)
                    Send("OnEnable");
            }
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (on)
                Send("OnEnable");
        }

        // Calls the named method, whatever its visibility, with the argument where it takes one; as
        // the engine does, an exception is logged and play goes on.
        internal object Send(string method, object arg = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine that can be stopped or yielded.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var timer = new Timer { owner = this, routine = routine };
            if (timer.Step())
                Application.timers.Add(timer);
        }

        public void StartCoroutine(string method)
        {
            if (Send(method) is IEnumerator routine)
                StartCoroutine(routine);
        }

        public void Invoke(string method, float delay) =>
            Application.timers.Add(new Timer { owner = this, invoke = method, at = Time.timeSinceLevelLoad + delay });

        public void BroadcastMessage(string method, object arg) => Broadcast(gameObject, method, arg);

        static void Broadcast(GameObject g, string method, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                b.Send(method, arg);
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf)
                    Broadcast(child.gameObject, method, arg);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // A coroutine or an Invoke, due at a time of the scaled clock.
    class Timer
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string invoke;
        internal float at;

        internal void Run()
        {
            if (invoke != null)
                owner.Send(invoke);
            if (invoke != null || !owner.gameObject.activeInHierarchy || !Step())
                Application.timers.Remove(this);
        }

        // Runs the coroutine to its next yield; false once it has ended.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
            at = Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Links the child as it is: its local pose is kept.
        public Transform parent
        {
            get => parentTransform;
            // Unity's setter instead keeps the world position and rotation and works out new local
            // values.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 position
        {
            // Parent scale plays no part in the world position here, unlike Unity, where a scaled
            // parent scales its children's offsets.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public void LookAt(Transform target) => LookAt(target.position);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            timeSinceLevelLoad += deltaTime;
        }
    }

    public static class Application
    {
        // The loaded scene's objects, and the host's builder of a scene by its name.
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> buildScene;
        internal static readonly List<Timer> timers = new List<Timer>();
        static string pending;

        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name) => pending = name;

        // One frame of the given length: Start, triggers, Update, coroutines and Invoke, LateUpdate,
        // the PlayerPrefs file, then a level load that the frame asked for.
        public static void RunFrame(float seconds)
        {
            Time.Advance(seconds);
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            Physics.Triggers();
            foreach (var b in Live().Where(b => b.started))
                b.Send("Update");
            foreach (var timer in timers.ToList())
                if (Time.timeSinceLevelLoad >= timer.at && timers.Contains(timer))
                    timer.Run();
            foreach (var b in Live())
                b.Send("LateUpdate");
            Input.EndFrame();
            PlayerPrefs.Save();
            if (pending != null)
                Load();
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Load()
        {
            loadedLevelName = pending;
            pending = null;
            // Old objects are dropped without any message, unlike Unity, which calls OnDisable and
            // OnDestroy on the scene's behaviours as it unloads them.
            objects.Clear();
            timers.Clear();
            Physics.touching.Clear();
            Time.timeSinceLevelLoad = 0;
            buildScene?.Invoke(loadedLevelName);
        }
    }
}
