// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts, the start
// program and the tests use, and the engine's own part (Engine) that runs the player loop. Nothing
// is drawn; transforms are translation only.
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

        /// <summary>The components of this type on active objects, as the engine finds them.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
            foreach (Type t in components) Add(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>Finds only active objects, as the engine does.</summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

        Component Add(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the engine resumes it on its frames.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public void Translate(Vector3 v) { localPosition = localPosition + v; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Bounds here are a zero-size box at the object's position, unlike Unity, where they
        /// enclose what the renderer draws.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Vector2 size;
        /// <summary>
        /// The box here takes its extent from size alone; Unity takes a sprite's bounds from its
        /// sprite and draw mode.
        /// </summary>
        public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(size.x, size.y, 0)); } }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class Animator : Behaviour { }
    public class AudioSource : Behaviour { public bool isPlaying; public void Play() { isPlaying = true; } }
    public class ParticleSystem : Component { public bool isPlaying; public void Play() { isPlaying = true; } }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
        /// <summary>
        /// Any active Camera counts here, the first one found; Unity's Camera.main is the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;
        public Plane(Vector3 normal, float distance) { this.normal = normal; this.distance = distance; }
    }

    public static class GeometryUtility
    {
        /// <summary>The four side planes of an orthographic camera looking along +z; normals point inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 p = camera.transform.position;
            float h = camera.orthographicSize, w = h * camera.aspect;
            return new[]
            {
                new Plane(new Vector3(1, 0, 0), w - p.x), new Plane(new Vector3(-1, 0, 0), w + p.x),
                new Plane(new Vector3(0, 1, 0), h - p.y), new Plane(new Vector3(0, -1, 0), h + p.y),
            };
        }

        /// <summary>False when the box lies wholly behind any plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane pl in planes)
            {
                Vector3 far = new Vector3(pl.normal.x > 0 ? bounds.max.x : bounds.min.x, pl.normal.y > 0 ? bounds.max.y : bounds.min.y, pl.normal.z > 0 ? bounds.max.z : bounds.min.z);
                if (pl.normal.x * far.x + pl.normal.y * far.y + pl.normal.z * far.z + pl.distance < 0) return false;
            }
            return true;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
        public override string ToString() { return $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})"; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size * 0.5f; } }
        public Vector3 max { get { return center + size * 0.5f; } }
    }

    public static class Time { public static float deltaTime; }
    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The engine's own part: the player loop that calls Start, Update and coroutines on the
    /// scripts, and the physics' trigger calls.
    /// </summary>
    public static class Engine
    {
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>>();

        /// <summary>
        /// One frame of the given length: Start once on each active, enabled script before its
        /// first Update, then Update, then the coroutines whose wait has run out.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            // No Awake or OnEnable is called here, unlike Unity.
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour b in scripts)
                if (started.Add(b)) Call(b, "Start");
            foreach (MonoBehaviour b in scripts)
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            // A wait begun in this frame's Start or Update is already counted down by this frame,
            // so WaitForSeconds(1) begun in Start resumes three quarter-second frames later; Unity
            // resumes it only once a full second of game time has passed.
            var due = waiting.Select(w => new KeyValuePair<IEnumerator, float>(w.Key, w.Value - seconds)).ToList();
            waiting = due.Where(w => w.Value > 0).ToList();
            foreach (var w in due.Where(w => w.Value <= 0)) Resume(w.Key);
        }

        /// <summary>Calls OnTriggerEnter on body's scripts while other is active and its collider enabled.</summary>
        public static void Trigger(GameObject body, GameObject other)
        {
            Collider c = other.GetComponent<Collider>();
            if (!other.activeInHierarchy || c == null || !c.enabled) return;
            foreach (MonoBehaviour b in body.components.OfType<MonoBehaviour>().ToArray())
                Call(b, "OnTriggerEnter", c);
        }

        internal static void Resume(IEnumerator routine)
        {
            // Only WaitForSeconds is honoured here, and any other yielded value counts as a zero
            // wait, whereas Unity runs a yielded IEnumerator as a nested coroutine.
            if (routine.MoveNext())
                waiting.Add(new KeyValuePair<IEnumerator, float>(routine, (routine.Current as WaitForSeconds)?.seconds ?? 0f));
        }

        /// <summary>Ends the scene: its objects are gone and its coroutines stop.</summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            started.Clear();
            waiting.Clear();
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args.Length == 0 ? null : args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene asked for last, for the start program to load next.</summary>
        public static string requested;

        public static void LoadScene(string name)
        {
            // Here the scene is only emptied, at once, and nothing is loaded; Unity replaces it
            // with the named scene's objects, completing the load in the next frame.
            Engine.Clear();
            requested = name;
            Console.WriteLine("LoadScene: " + name);
        }
    }
}
