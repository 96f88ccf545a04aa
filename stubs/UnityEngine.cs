// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members that the game's
// scripts and the console host call. It keeps one scene of named objects with components, sends
// them Unity's messages frame by frame, and fakes input, ray casts, prefs, the web and the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The engine's side that the host drives: the scene, the frames, the application messages and
    /// what the game showed or said since the host last read Output.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool loaded;

        /// <summary>Log lines, opened addresses, sounds and animations, oldest first.</summary>
        public static readonly List<string> Output = new List<string>();

        public static bool QuitRequested { get; internal set; }

        public static bool HasRoutines => routines.Count > 0;

        /// <summary>Empties the scene and reads the prefs from file (null keeps them in memory only).</summary>
        public static void Reset(string prefsFile)
        {
            objects.Clear();
            routines.Clear();
            Output.Clear();
            loaded = false;
            QuitRequested = false;
            Time.frameCount = 0;
            Input.EndFrame();
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Awake for every active object, then Start, as when Unity loads a scene.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (var go in objects.ToArray())
            {
                Wake(go);
            }
            StartPending();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.frameCount++;
            StartPending();
            foreach (var c in ActiveComponents().Where(c => c.started).ToArray())
            {
                if (c.gameObject.activeInHierarchy)
                {
                    // Every component on an active object gets Update here, as this stub has no
                    // enabled flag to skip one, and no LateUpdate or FixedUpdate is ever sent,
                    // unlike Unity.
                    Send(c, "Update");
                }
            }
            foreach (var r in routines.ToArray())
            {
                r.Step(deltaTime);
            }
            Input.EndFrame();
        }

        /// <summary>An application message (focus, pause, quit) to every active component.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var c in ActiveComponents().ToArray())
            {
                Send(c, message, args);
            }
        }

        public static void Tap(Vector3 screenPoint, int touchCount)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown = true;
            Input.touchCount = touchCount;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        internal static void Wake(GameObject go)
        {
            if (!loaded || !go.activeInHierarchy)
            {
                return;
            }
            foreach (var c in go.components.ToArray())
            {
                if (!c.awake)
                {
                    c.awake = true;
                    Send(c, "Awake");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        private static void StartPending()
        {
            Component[] pending;
            while ((pending = ActiveComponents().Where(c => c.awake && !c.started).ToArray()).Length > 0)
            {
                foreach (var c in pending)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
        }

        private static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components);
        }

        private static void Send(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
            {
                method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs a script's exception and goes on with the next one.
                Debug.Log("exception in " + c.gameObject.name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, steps = routine };
            // Unity runs a coroutine at once up to its first yield.
            if (r.MoveNext())
            {
                routines.Add(r);
            }
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            private float wait;

            private int frame = Time.frameCount;

            public bool MoveNext()
            {
                try
                {
                    if (!steps.MoveNext())
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // Unity logs a coroutine's exception and ends that coroutine.
                    Debug.Log("exception in a coroutine of " + owner.gameObject.name + ": " + e);
                    return false;
                }
                // Any yielded value other than WaitForSeconds waits one frame, and a yielded
                // IEnumerator is not run as a nested coroutine as Unity would run it.
                wait = steps.Current is WaitForSeconds w ? w.seconds : 0f;
                return true;
            }

            /// <summary>A coroutine goes on from the frame after it yielded, while its object is active.</summary>
            public void Step(float deltaTime)
            {
                if (!owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(this);
                    return;
                }
                if (frame == Time.frameCount)
                {
                    return;
                }
                wait -= deltaTime;
                if (wait <= 0f && !MoveNext())
                {
                    routines.Remove(this);
                }
            }
        }
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>A copy of the prefab and its children, with copies of their components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var clone = original.Clone(null);
            Engine.Wake(clone);
            return clone;
        }

        /// <summary>
        /// The rotation is ignored in this stub, while Unity applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Instantiate(original);
            clone.transform.position = position;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only Awake is sent on activation, while Unity also sends OnEnable, or OnDisable on
            // deactivation.
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Only active objects are found, as in Unity.</summary>
        public static GameObject Find(string name)
        {
            // The name must match whole, whereas Unity's Find also takes a path through the
            // hierarchy separated by '/'.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal GameObject Clone(Transform parent)
        {
            var clone = new GameObject(name + (parent == null ? "(Clone)" : ""));
            clone.active = active;
            clone.transform.position = transform.position;
            clone.transform.localScale = transform.localScale;
            clone.transform.SetParent(parent);
            foreach (var c in components.Skip(1))
            {
                clone.components.Add(c.CloneFor(clone));
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public new string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneFor(GameObject owner)
        {
            // Reference fields such as lists stay shared between the original and the copy, while
            // Unity's Instantiate gives the copy its own copies of serialized fields.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awake = c.started = false;
            CopyInto(c);
            return c;
        }

        internal virtual void CopyInto(Component clone)
        {
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 angles;

        /// <summary>
        /// The position is kept as set and does not follow the parent, whereas Unity moves children
        /// with their parent.
        /// </summary>
        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers)
        {
            // Angles are only summed and never read back, so nothing turns, while Unity composes
            // rotations.
            angles = new Vector3(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored; Unity creates a texture of that width and height.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Material
    {
        public Texture mainTexture { get; set; }

        public Color color { get; set; } = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();

        internal override void CopyInto(Component clone)
        {
            ((Renderer)clone).material = new Material { mainTexture = material.mainTexture, color = material.color };
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    public class Light : Component
    {
        public LightShadows shadows { get; set; } = LightShadows.Hard;
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    /// <summary>Named clips; playing one only notes it on the screen.</summary>
    public class Animation : Component
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clipName] => states.TryGetValue(clipName, out var s) ? s : null;

        public void AddClip(AnimationClip clip, string newName)
        {
            // The clip is ignored and only the name is kept, whereas Unity adds the clip itself.
            states[newName] = new AnimationState();
        }

        public bool Play()
        {
            // With no clip added, First throws here, while Unity plays its default clip and
            // returns false when there is none.
            return Play(states.Keys.First());
        }

        public bool Play(string clipName)
        {
            Engine.Output.Add("plays: " + name + " " + clipName);
            return states.ContainsKey(clipName);
        }
    }

    public class Animator : Component
    {
        public void Play(int stateNameHash)
        {
            Engine.Output.Add("plays: " + name + " state " + stateNameHash);
        }

        public void Play(string stateName)
        {
            Engine.Output.Add("plays: " + name + " " + stateName);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public void Play()
        {
            Engine.Output.Add("sound: " + clip.name);
        }

        public void Stop()
        {
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// Any active object with a Camera counts, while Unity's Camera.main is the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>The camera looks along +z and a screen point is the world point in front of it.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z), direction = Vector3.forward };
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Collider collider { get; set; }
    }

    /// <summary>A box of size around its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Contains(float x, float y)
        {
            var p = transform.position;
            // The object's scale is ignored and only x and y are tested, while Unity scales a box
            // collider and tests it in three dimensions.
            return Math.Abs(x - p.x) <= size.x / 2 && Math.Abs(y - p.y) <= size.y / 2;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider along the ray's line of sight.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // The ray's direction is ignored: the box holding the origin's x and y with the
            // nearest front face wins, while Unity follows the ray along its direction.
            var hit = Engine.objects.Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<Collider>())
                .Where(c => c != null && c.Contains(ray.origin.x, ray.origin.y))
                .OrderBy(c => c.transform.position.z - c.size.z / 2)
                .FirstOrDefault();
            hitInfo = hit == null ? new RaycastHit() : new RaycastHit
            {
                collider = hit,
                point = new Vector3(ray.origin.x, ray.origin.y, hit.transform.position.z - hit.size.z / 2)
            };
            return hit != null;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            touchCount = 0;
            keysDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Output.Add("log: " + message);
        }
    }

    public static class Application
    {
        /// <summary>The player's browser belongs to the host: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Engine.Output.Add("open url: " + url);
        }

        public static void Quit()
        {
            // The program keeps running and the host reads this flag, where a Unity player would
            // close.
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Prefs by type, kept in a JSON file of three objects: "int", "float" and "string".
    /// </summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            /// <summary>
            /// Each type has its own dictionary, so one key can hold an int and a string at once;
            /// in Unity a key holds one value.
            /// </summary>
            public Dictionary<string, int> @int { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> @float { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> @string { get; set; } = new Dictionary<string, string>();
        }

        private static Store store = new Store();
        private static string file;

        internal static void Open(string path)
        {
            file = path;
            store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return store.@int.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            store.@int[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return store.@float.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            store.@float[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return store.@string.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            store.@string[key] = value;
        }

        public static void Save()
        {
            // Prefs reach the file only through Save here, while Unity also writes them when the
            // application quits.
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
            }
        }
    }

    /// <summary>
    /// A web request, answered at once by the site that the host serves under the address's
    /// beginning; any other address gets an empty text.
    /// </summary>
    public class WWW
    {
        private static readonly Dictionary<string, Func<string, string>> sites = new Dictionary<string, Func<string, string>>();

        public WWW(string url)
        {
            var site = sites.FirstOrDefault(s => url.StartsWith(s.Key));
            // The answer is ready when the constructor returns, whereas Unity's WWW fills text
            // only once the download ends on a later frame.
            text = site.Value == null ? "" : site.Value(url);
        }

        public string text { get; }

        public static void Serve(string urlPrefix, Func<string, string> answer)
        {
            sites[urlPrefix] = answer;
        }

        public static string EscapeURL(string s)
        {
            // Spaces become %20 here, where Unity's EscapeURL writes them as '+'.
            return Uri.EscapeDataString(s);
        }
    }
}
