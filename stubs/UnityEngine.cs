// Stand-in for the Unity engine (4.x API). Unity is a whole engine and is not rebuilt here: this holds
// only the members that the game's scripts and the console host call, and runs them plainly: one
// static world, a fixed frame step, box physics, an orthographic camera, no renderer and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float this[int i]
        {
            // Any index other than 0 or 1 reads or writes z in this stub, whereas Unity's Vector3
            // indexer throws for indices outside 0 to 2.
            get => i == 0 ? x : i == 1 ? y : z;
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }
        public static float Magnitude(Vector3 v) => MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion { public Vector3 eulerAngles; }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { public Transform transform; public Vector3 point; }

    public enum KeyCode { Escape = 27 }

    public class Object
    {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>
        /// Only a GameObject can be destroyed in this stub: passing a component fails the cast,
        /// while Unity's Destroy removes just that component. The object stays until the end of the
        /// frame t seconds later, counted in 0.01 s frames.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.pending.Add(((GameObject)obj, Engine.frame + (t > 0 ? Engine.Frames(t) : 0)));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            // Engine.Copy clones only the public fields of each component, while Unity's
            // Instantiate also copies private fields marked SerializeField.
            var copy = Engine.Copy(source, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new();
        public Transform transform { get; }
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity's AddComponent calls Awake at once on an active object. Here Awake waits for
            // the next Frame or LoadLevel, which wakes any behaviour not yet woken.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public void SetActive(bool value)
        {
            // No OnDisable or OnEnable message is sent here, unlike Unity.
            active = value;
            // Unity stops the coroutines of an object that is deactivated; enabling it again does not resume them.
            if (!value) Engine.routines.ForEach(r => r.done |= !r.owner.gameObject.activeInHierarchy);
        }
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new();
        public Quaternion rotation;
        /// <summary>Keeps the world position, as Unity's setter does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Vector3 position
        {
            // Only offsets are added here: the parent's rotation and scale, which Unity applies to
            // a child's world position, are ignored.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }
        public void Rotate(float x, float y, float z)
        {
            var e = rotation.eulerAngles;
            // Angles are summed per axis and wrapped with %, so a negative turn gives a negative
            // angle. Unity rotates by quaternion in local space and reports eulerAngles from 0 to
            // 360.
            rotation.eulerAngles = new Vector3((e.x + x) % 360, (e.y + y) % 360, (e.z + z) % 360);
        }
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's own name matches here, while Unity's Transform.Find also accepts a
        /// path such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, steps = routine };
            Engine.routines.Add(r);
            Engine.Advance(r);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collider : Component { public bool isTrigger; }

    /// <summary>An axis-aligned box centred on its object; rotation is not applied.</summary>
    public class BoxCollider : Collider { public Vector3 size = new(1, 1, 1); }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) => gameObject = other;
    }

    /// <summary>There is no sound device: playing marks the source and prints a line naming its object.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Console.WriteLine("sound: " + gameObject.name); }
    }

    /// <summary>A silent clip: only its length is kept.</summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) =>
            new() { name = name, length = (float)lengthSamples / frequency };
    }

    public class GUIText : Behaviour { public string text; }

    /// <summary>An orthographic camera looking along +z at a fixed screen of 800 by 600 pixels.</summary>
    public class Camera : Behaviour
    {
        const float Width = 800, Height = 600;
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        float UnitsPerPixel => orthographicSize * 2 / Height;
        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Width / 2) * UnitsPerPixel, (p.y - Height / 2) * UnitsPerPixel, p.z);
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var d = w - transform.position;
            return new Vector3(d.x / UnitsPerPixel + Width / 2, d.y / UnitsPerPixel + Height / 2, d.z);
        }
        public Ray ScreenPointToRay(Vector3 p) => new(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.01 s per frame, whereas in Unity deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.Step;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>There is no renderer: nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Input
    {
        internal static bool click;
        internal static KeyCode? key;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only the left button can register a press here; every other button always reads false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
        public static bool GetKeyDown(KeyCode code) => key == code;
    }

    public static class Physics
    {
        /// <summary>The nearest box on an active object that the ray crosses within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            foreach (var box in Engine.Boxes())
            {
                var centre = box.transform.position;
                // Because near starts at 0, a box that contains the ray's origin is hit at
                // distance 0. Unity's raycasts miss colliders that the ray starts inside.
                float near = 0, far = best;
                for (int a = 0; a < 3 && near <= far; a++)
                {
                    float o = ray.origin[a] - centre[a], d = ray.direction[a], half = box.size[a] / 2;
                    if (d == 0) { if (Math.Abs(o) > half) far = -1; continue; }
                    float t1 = (-half - o) / d, t2 = (half - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far) continue;
                best = near;
                found = true;
                hitInfo = new RaycastHit { transform = box.transform, point = ray.origin + ray.direction * near };
            }
            return found;
        }
    }

    /// <summary>Keeps ints in a file in the working directory, so that they outlive a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();
        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(FileName, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>Replaces the scene by the level of that name that the host registered.</summary>
        public static void LoadLevel(string name)
        {
            if (!Engine.Levels.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine($"Level '{name}' can't be loaded: it is not in the build settings.");
                return;
            }
            // The old scene is dropped and the new one built during this call, whereas in Unity
            // the load completes only in the next frame.
            foreach (var go in Engine.objects) go.destroyed = true;
            Engine.objects.Clear();
            Engine.routines.Clear();
            Engine.pending.Clear();
            Engine.touching.Clear();
            loadedLevelName = name;
            build();
            Engine.Awaken(Engine.Behaviours());
        }

        public static void Quit() => Engine.Quit = true;
    }

    /// <summary>
    /// The host's side of the engine, which Unity's player does: the levels of the build settings,
    /// the frame loop, the input of a frame and the application's pause.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.01f;
        public static readonly Dictionary<string, Action> Levels = new();
        /// <summary>Set by Application.Quit: the host ends its frame loop.</summary>
        public static bool Quit { get; internal set; }
        /// <summary>The objects of the scene: neither destroyed nor assets.</summary>
        public static IReadOnlyList<GameObject> Scene => objects;

        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public int resume; public bool done; }
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Routine> routines = new();
        internal static readonly List<(GameObject go, int frame)> pending = new();
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new();
        internal static int frame;

        internal static int Frames(float seconds) => Math.Max(1, (int)Math.Ceiling(seconds / Step - 0.001));

        /// <summary>Takes a prefab out of the scene, as Unity's assets are: Instantiate copies it.</summary>
        public static void Asset(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Asset(child.gameObject);
        }

        public static void Wait(float seconds)
        {
            for (int n = Frames(seconds); n > 0; n--) Frame();
        }

        /// <summary>A left click at a screen pixel, in the next frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.click = true;
            Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours()) Call(b, "OnApplicationPause", paused);
        }

        public static void Frame()
        {
            frame++;
            Simulate();
            var scene = Behaviours();
            Awaken(scene);
            foreach (var b in scene)
                if (b.enabled && !b.started && Running(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in scene)
                if (b.enabled && b.started && Running(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (!r.done && frame >= r.resume) Advance(r);
            routines.RemoveAll(r => r.done);
            foreach (var (go, _) in pending.Where(p => p.frame <= frame).ToList()) Kill(go);
            pending.RemoveAll(p => p.frame <= frame);
            Input.click = false;
            Input.key = null;
        }

        static bool Running(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        internal static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<BoxCollider> Boxes() =>
            objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null);

        /// <summary>Awake, once, on each behaviour of an active object and its active children.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            Awaken(go.components.OfType<MonoBehaviour>().ToList());
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Awaken(List<MonoBehaviour> behaviours)
        {
            foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
        }

        /// <summary>Sends an engine message to a script's method of that name, private ones too.</summary>
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) b.StartCoroutine(routine);
        }

        internal static void Advance(Routine r)
        {
            if (r.owner.gameObject.destroyed || !r.steps.MoveNext()) { r.done = true; return; }
            r.resume = frame + (r.steps.Current is WaitForSeconds w ? Frames(w.seconds) : 1);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children) Kill(child.gameObject);
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.parent = parent;
            copy.transform.local = source.transform.local;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
                copy.components.Add(n);
            }
            foreach (var child in source.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>Moves the bodies, then sends the messages of the boxes that began to overlap.</summary>
        static void Simulate()
        {
            foreach (var body in objects.Where(g => g.activeInHierarchy).Select(g => g.rigidbody).Where(b => b != null))
            {
                if (body.useGravity) body.velocity.y -= 9.81f * Step;
                body.transform.position += body.velocity * Step;
            }
            var boxes = Boxes().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    Rigidbody ra = a.rigidbody, rb = b.rigidbody;
                    if (ra == null && rb == null) continue;
                    var d = b.transform.position - a.transform.position;
                    int axis = 0;
                    float least = float.MaxValue;
                    for (int k = 0; k < 3 && axis >= 0; k++)
                    {
                        float overlap = (a.size[k] + b.size[k]) / 2 - Math.Abs(d[k]);
                        if (overlap <= 0) axis = -1;
                        else if (overlap < least) { least = overlap; axis = k; }
                    }
                    if (axis < 0) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                        continue;
                    }
                    // A plain bounce: each body moving into the other turns back along the axis of least overlap.
                    if (ra != null && ra.velocity[axis] * d[axis] > 0) ra.velocity[axis] = -ra.velocity[axis];
                    if (rb != null && rb.velocity[axis] * d[axis] < 0) rb.velocity[axis] = -rb.velocity[axis];
                    Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            touching = now;
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}
