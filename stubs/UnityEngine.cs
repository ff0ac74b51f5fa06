// Stand-in for UnityEngine (the engine, with its UI and SceneManagement): only what the game and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { Escape }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector2 ClampMagnitude(Vector2 v, float maxLength) => v.magnitude > maxLength ? v * (maxLength / v.magnitude) : v;
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            return d.magnitude <= maxDistanceDelta ? target : new Vector2(current.x + d.x * maxDistanceDelta / d.magnitude, current.y + d.y * maxDistanceDelta / d.magnitude);
        }
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public void Normalize()
        {
            float m = (float)Math.Sqrt(x * x + y * y + z * z);
            if (m > 0) { x /= m; y /= m; z /= m; }
        }
    }

    // Keeps the Euler angles it was made from.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color(float r, float g, float b, float a)
    {
        public float r = r, g = g, b = b, a = a;
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // Max is excluded whichever way round the bounds are: Range(4, -4) gives -3 to 4.
        public static int Range(int min, int max) => min + (int)((max - min) * random.NextDouble());
        public static float Range(float min, float max) => min + (max - min) * (float)random.NextDouble();
    }

    public static class Time
    {
        public static float timeScale = 1, time;
        /// <summary>
        /// Fixed here at timeScale / 60 a frame, so 60 frames make one second at scale 1; Unity
        /// measures the real time each frame took.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, pressed;
        static KeyCode? key;
        /// <summary>
        /// touchCount is always 0 in this stub, and GetMouseButton ignores which button is asked
        /// for; Unity reports real touches and tells the buttons apart.
        /// </summary>
        public static int touchCount => 0;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetKeyDown(KeyCode code) => key == code;
        // Stand-in only, for the host: a press shows for one frame.
        public static void SetPointer(bool down) { pressed = down && !held; held = down; }
        public static void PressKey(KeyCode code) => key = code;
        internal static void EndFrame() { pressed = false; key = null; }
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only in this stub; Unity also saves PlayerPrefs to disk, so they outlast
        /// the program.
        /// </summary>
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static bool quitRequested; // stand-in only: seen by the host
        public static void Quit() => quitRequested = true;
    }

    public static class Handheld { public static void Vibrate() => Console.WriteLine("[vibrate]"); }

    public static class AudioListener { public static float volume = 1; }

    public class WaitForSeconds(float seconds) { public readonly float seconds = seconds; }

    public class AsyncOperation(int buildIndex)
    {
        public bool isDone;
        public float progress;
        internal readonly int buildIndex = buildIndex;
    }

    public class GameObject
    {
        public static readonly List<GameObject> scene = new(); // stand-in only: the loaded scene's objects
        internal readonly List<Component> components = new();
        internal bool destroyed;
        bool active = true;
        public string name, tag = "Untagged";
        public readonly Transform transform = new();

        // A prefab is made with inScene false: it takes no part in frames and is only cloned.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            Add(transform);
            if (inScene) scene.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, SetActive here calls no OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (scene.Contains(this)) Engine.Send(c, "Awake");
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public bool enabled = true;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Only a field here: moving a parent does not move its children, and a child's position is
        /// world, not local, unlike Unity.
        /// </summary>
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation;
        // Rotations here are about z alone, which leaves forward at +z.
        public Vector3 forward => new Vector3(0, 0, 1);
        public int childCount => GameObject.scene.Count(o => o.transform.parent == this);

        // Local space is world space here: the one object moved this way, the joystick, never turns.
        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Each component is a shallow copy and the clone starts active; Unity copies the
            // original's active state and points references to the original's own parts at the
            // clone's instead.
            foreach (Component c in original.components.Where(c => !(c is Transform))) clone.Add(c.Clone());
            return clone;
        }

        /// <summary>
        /// Only this object leaves the scene here; Unity destroys its children with it.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

        /// <summary>
        /// A routine started in Start or Update that yields null runs its next step later in the
        /// same frame here, and it stops only when its object is destroyed; Unity waits a frame,
        /// and also stops coroutines when the object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class Camera : Component
    {
        public static Camera main;
        /// <summary>
        /// Camera.main is whichever camera was made last in this stub; Unity picks the enabled
        /// camera tagged MainCamera.
        /// </summary>
        public Camera() { main = this; }

        // Orthographic, 800 x 480 pixels, 48 pixels a unit, the screen's centre at the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(transform.position.x + (position.x - 400) / 48, transform.position.y + (position.y - 240) / 48, position.z);
    }

    /// <summary>
    /// There is no gravity here, and overlapping colliders are never pushed apart; in Unity a
    /// default body falls and solid colliders collide.
    /// </summary>
    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class Collider2D : Component { public float radius = 0.5f; public bool isTrigger; }

    public class Collision2D { public GameObject gameObject; }

    public class Material { public Color color = Color.white; }

    public class Renderer : Component { public Material material = new(); }

    public class SpriteRenderer : Renderer { }

    public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }

    public class AudioSource : Component { public void Play() => Console.WriteLine("[audio] " + gameObject.name + " volume " + AudioListener.volume); }

    // Stand-in only: the host runs the frames through this.
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wake; }

        internal static readonly List<(GameObject obj, float at)> destroys = new();
        internal static readonly List<Routine> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var live = GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => c.enabled).ToList();
            foreach (MonoBehaviour b in live.OfType<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (Rigidbody2D rb in live.OfType<Rigidbody2D>()) rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
            Contacts(live.OfType<Collider2D>().ToList());
            foreach (MonoBehaviour b in live.OfType<MonoBehaviour>().Where(b => b.started))
                if (b.gameObject.activeInHierarchy && b.enabled) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (r.owner.gameObject.destroyed) routines.Remove(r);
                else if (Time.time >= r.wake) Resume(r);
            foreach (var d in destroys.Where(d => Time.time >= d.at).ToArray())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
                GameObject.scene.Remove(d.obj);
            }
            Input.EndFrame();
            SceneManagement.SceneManager.EndFrame();
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            r.wake = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        // Circles that first overlap: OnTriggerEnter2D if either is a trigger, else OnCollisionEnter2D, on both.
        static void Contacts(List<Collider2D> colliders)
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (d.x * d.x + d.y * d.y > (a.radius + b.radius) * (a.radius + b.radius)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                        foreach (MonoBehaviour m in self.gameObject.GetComponents<MonoBehaviour>())
                            Send(m, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? (object)other : new Collision2D { gameObject = other.gameObject });
                }
            touching = now;
        }

        internal static void Send(Component c, string message, params object[] args) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Slider : Component { public float value; }

    public class Toggle : Component { public bool isOn = true; }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        static (string name, Action build)[] scenes = { };
        static readonly List<AsyncOperation> loading = new();
        static Scene active;
        static int? next;

        // Stand-in only: the build's scenes, by build index, each with the builder that makes its objects.
        public static void Register(params (string name, Action build)[] list) => scenes = list;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        public static void LoadScene(string sceneName) => next = Array.FindIndex(scenes, s => s.name == sceneName);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation(sceneBuildIndex);
            loading.Add(operation);
            return operation;
        }

        // A load rises by 0.1 a frame to 0.9, then the scene is loaded and the operation done.
        internal static void EndFrame()
        {
            foreach (AsyncOperation op in loading.ToArray())
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.1f);
                else
                {
                    loading.Remove(op);
                    op.isDone = true;
                    next = op.buildIndex;
                }
            if (next is not int index) return;
            next = null;
            GameObject.scene.Clear();
            Engine.routines.Clear();
            Engine.destroys.Clear();
            active = new Scene(scenes[index].name, index);
            scenes[index].build();
        }
    }
}
