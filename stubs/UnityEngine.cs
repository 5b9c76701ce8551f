// Stand-in for the Unity engine (namespace UnityEngine). Not Unity: a plain replacement, written from
// what the scripts in src/ call, so that they build and run under the .NET SDK. It has no renderer, no
// sound and no editor. PlayerLoop is the stand-in's own door for a host: the host builds a scene in
// code, sets the scripts' fields, then calls Play and Frame as the engine would.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a prefab object with its components; fields of the copy that pointed at the prefab's
        // own object or components point at the copy's. The copy is in play and awakes at once.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only this object is copied; objects parented under the original get no copies,
            // unlike Unity, which clones the whole child hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.active = original.active;
            Dictionary<object, object> copies = new Dictionary<object, object>();
            copies[original] = copy;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // MemberwiseClone leaves a list or array field shared between the copy and the
                // original, unlike Unity, which gives the copy its own copies of serialized
                // fields.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                copies[c] = k;
                copy.components.Add(k);
            }
            copy.transform = (Transform)copies[original.transform];
            foreach (Component k in copy.components)
            {
                for (System.Type t = k.GetType(); t != null; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(k);
                        if (value != null && copies.ContainsKey(value))
                        {
                            f.SetValue(k, copies[value]);
                        }
                    }
                }
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            // AwakeAll wakes every script in play that has not woken yet, not only the copy's,
            // whereas Unity's Instantiate wakes just the new object's scripts.
            PlayerLoop.AwakeAll();
            return copy;
        }

        // Removes an object from play.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed, and at once; any other Object, such as a component, is
            // ignored. Unity also destroys components and does so after the current Update.
            if (obj is GameObject g)
            {
                g.destroyed = true;
                PlayerLoop.objects.Remove(g);
            }
        }

        // The stand-in has one scene and never loads another, so every object already stays.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes and no OnEnable or OnDisable is called, unlike Unity.
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // A RectTransform takes the place of the object's Transform, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            // The new script's Awake waits for the next AwakeAll, unlike Unity, which calls Awake
            // inside AddComponent on an active object during play.
            T c = new T();
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        // Calls the named method, public or not, on each script of the object (the host's clicks).
        public void SendMessage(string methodName)
        {
            // A method name that no script has is passed over silently, unlike Unity, whose
            // default SendMessage logs an error when there is no receiver.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour m)
                {
                    PlayerLoop.Call(m, methodName);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform myParent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent
        {
            get => myParent;
            set
            {
                Vector3 p = position;
                myParent = value;
                position = p;
            }
        }

        public Vector3 position
        {
            // The world position is the sum of local positions, ignoring the rotation and scale of
            // parents, unlike Unity.
            get => myParent == null ? localPosition : myParent.position + localPosition;
            set => localPosition = myParent == null ? value : value - myParent.position;
        }

        // Nothing here turns, so the object's own axes are the world's.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // Degrees; turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, y, 0) * Axis(x, 0, 0) * Axis(0, 0, z);
        }

        static Quaternion Axis(float x, float y, float z)
        {
            float half = (x + y + z) * Mathf.Deg2Rad / 2;
            float s = (float)System.Math.Sin(half);
            return new Quaternion(x != 0 ? s : 0, y != 0 ? s : 0, z != 0 ? s : 0, (float)System.Math.Cos(half));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float length = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = (float)(System.Math.PI / 180);

        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        // Halves go to the even number.
        public static int RoundToInt(float f) => (int)System.Math.Round(f, System.MidpointRounding.ToEven);
    }

    public static class Random
    {
        static System.Random theRandom = new System.Random();

        // The max is left out.
        public static int Range(int min, int max) => min >= max ? min : theRandom.Next(min, max);

        // The max can come out.
        public static float Range(float min, float max) => min + (max - min) * (theRandom.Next(0, (1 << 24) + 1) / (float)(1 << 24));
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size that nothing updates, unlike Unity, where these report the real window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector3 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // The host sets the touches of the coming frame; they are gone after it.
        public static Touch[] touches = new Touch[0];
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // Looks along z from the ray's x and y: the first box of an active object that holds them is hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject g in PlayerLoop.objects)
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box != null && box.enabled && g.activeInHierarchy)
                {
                    Vector3 c = g.transform.position + box.center;
                    if (System.Math.Abs(ray.origin.x - c.x) <= box.size.x / 2 && System.Math.Abs(ray.origin.y - c.y) <= box.size.y / 2)
                    {
                        hitInfo.collider = box;
                        return true;
                    }
                }
            }
            return false;
        }
    }

    // An orthographic camera looking along z over a screen of Screen.width x Screen.height.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in PlayerLoop.objects)
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x * 2 - 1) * halfWidth, p.y + (position.y * 2 - 1) * orthographicSize, p.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), new Vector3(0, 0, 1));
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            // Only the name is kept and nothing animates, unlike Unity, which sets the trigger on
            // the controller.
            triggers.Add(name);
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Plays nothing aloud: it keeps what plays and for how long, in game time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public float pitch = 1;
        public AudioClip lastOneShot;
        float startedAt = -1;

        public bool isPlaying => startedAt >= 0 && clip != null && (loop || (Time.time - startedAt) * pitch < clip.length);

        public void Play()
        {
            startedAt = Time.time;
        }

        public void Stop()
        {
            startedAt = -1;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }

    public static class Application
    {
        public static bool isPlaying;
        public static List<string> openedURLs = new List<string>();

        // The folder named by PERSISTENT_DATA_PATH, else one in the user's local data.
        public static string persistentDataPath
        {
            get
            {
                string path = System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "KyleIsFamous");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // There is no browser here: the address is kept and printed.
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            System.Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            // Here Quit sends OnApplicationQuit, stops play and returns to the caller, unlike
            // Unity, which ends the running player.
            if (!isPlaying)
            {
                return;
            }
            foreach (GameObject g in PlayerLoop.objects.ToArray())
            {
                g.SendMessage("OnApplicationQuit");
            }
            isPlaying = false;
        }
    }

    // Kept in a file in persistentDataPath, so that it lasts between runs.
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }
    }

    public static class Debug
    {
        public static void LogError(object message, Object context = null)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    // The engine's frame loop, for the host: Play once the scene is built, then Frame after Frame.
    public static class PlayerLoop
    {
        public static List<GameObject> objects = new List<GameObject>();
        static Dictionary<FieldInfo, object> theStatics;

        // A new empty scene; play stops. As Unity's domain reload does, the game's statics go back to
        // what they were at the first Clear, before play ever began.
        public static void Clear(Assembly game)
        {
            if (theStatics == null)
            {
                theStatics = new Dictionary<FieldInfo, object>();
                foreach (System.Type t in game.GetTypes())
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsLiteral && !f.IsInitOnly)
                        {
                            theStatics[f] = f.GetValue(null);
                        }
                    }
                }
            }
            foreach (KeyValuePair<FieldInfo, object> f in theStatics)
            {
                f.Key.SetValue(null, f.Value);
            }
            objects.Clear();
            Application.isPlaying = false;
            Application.openedURLs.Clear();
            Input.touches = new Touch[0];
            Time.time = 0;
            Time.deltaTime = 0;
        }

        // The scene is built and its fields are set: each script of an active object awakes.
        public static void Play()
        {
            Application.isPlaying = true;
            AwakeAll();
        }

        // Start once before a script's first Update, then Update on each enabled script of an active object.
        public static void Frame(float deltaTime)
        {
            if (!Application.isPlaying)
            {
                return;
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            AwakeAll();
            // Each frame runs only Awake, Start and Update, with no FixedUpdate or LateUpdate step
            // as Unity's loop has.
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour m in live)
            {
                if (!m.started && m.enabled)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (MonoBehaviour m in live)
            {
                if (m.enabled && m.gameObject.activeInHierarchy && Application.isPlaying)
                {
                    Call(m, "Update");
                }
            }
            Input.touches = new Touch[0];
        }

        internal static void AwakeAll()
        {
            foreach (MonoBehaviour m in Live())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                if (g.activeInHierarchy)
                {
                    foreach (Component c in g.components)
                    {
                        if (c is MonoBehaviour m)
                        {
                            live.Add(m);
                        }
                    }
                }
            }
            return live;
        }

        internal static void Call(MonoBehaviour m, string methodName)
        {
            for (System.Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
