// Stand-in for Unity's engine (Unity 4 API), which these machines lack: only the members that the
// game's scripts call, and a small host part (Host) through which a program plays Unity's role:
// it registers the scenes, puts the mouse and runs the frames. No renderer, sound device or physics:
// sounds and links are printed, drawing does nothing, a collider is a box around its object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// This casts to GameObject, so passing a component throws here. Unity accepts a component
        /// too and keeps its whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// This destroys at once and only GameObjects, and a component throws on the cast. Unity
        /// delays destruction until after the current Update loop and can also remove a single
        /// component.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject gameObject = (GameObject)target;
            if (gameObject.destroyed) return;
            gameObject.destroyed = true;
            Host.objects.Remove(gameObject);
            foreach (Component component in gameObject.components) component.destroyed = true;
            foreach (Transform child in gameObject.transform.children.ToList()) Destroy(child.gameObject);
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed, bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }
        /// <summary>
        /// This only sets the flag: there is no OnEnable or OnDisable, and children keep their own
        /// activeSelf and still get messages. In Unity, an inactive parent makes its children
        /// inactive in the hierarchy.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        // Calls the method of that name, public or not, on every script of the object.
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Send(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Send(string methodName)
        {
            if (destroyed || !gameObject.activeSelf) return;
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + xAngle), Wrap(eulerAngles.y + yAngle), Wrap(eulerAngles.z + zAngle));
        }

        static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

        public Transform FindChild(string name) { return children.FirstOrDefault(child => child.gameObject.name == name); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;

        /// <summary>
        /// The property name is ignored and the main texture is always set. Unity sets the named
        /// shader property.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static readonly Texture2D whiteTexture = new Texture2D { name = "white" };
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);

        // The ray against a box of size around the object's position.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            if (!enabled || !gameObject.activeSelf) return false;
            float near = 0, far = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis], direction = ray.direction[axis];
                float low = transform.position[axis] - size[axis] / 2, high = transform.position[axis] + size[axis] / 2;
                if (direction == 0)
                {
                    if (origin < low || origin > high) return false;
                    continue;
                }
                float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            hitInfo.distance = near;
            return near <= far;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public class Camera
    {
        // Looks along +z at the x-y plane: screen point (x, y) is world point (x, y).
        public static readonly Camera main = new Camera();

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10), new Vector3(0, 0, 1)); }
    }

    public class Animation : Component
    {
        private readonly List<AnimationClip> clips = new List<AnimationClip>();
        private AnimationClip playing;
        private float time;
        private int fired;

        public bool isPlaying { get { return playing != null; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips.Add(clip);
        }

        public bool Play() { return Play(clips[0].name); }

        public bool Play(string animation)
        {
            playing = clips.Find(clip => clip.name == animation);
            time = 0;
            fired = 0;
            return playing != null;
        }

        // Runs the clip on: fires the events it passes; at its end, turns the object and stops.
        internal void Advance(float deltaTime)
        {
            AnimationClip clip = playing;
            if (clip == null) return;
            time += deltaTime;
            int from = fired;
            fired = clip.events.Count(animationEvent => animationEvent.time <= time);
            if (time >= clip.length)
            {
                // The clip's whole rotation is applied at its end, with nothing in between. Unity
                // samples the clip's curves on every frame.
                transform.Rotate(clip.rotation.x, clip.rotation.y, clip.rotation.z);
                playing = null;
            }
            foreach (AnimationEvent animationEvent in clip.events.Skip(from).Take(fired - from)) gameObject.SendMessage(animationEvent.functionName);
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        public Vector3 rotation;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        // Events are added in time order.
        public void AddEvent(AnimationEvent animationEvent) { events.Add(animationEvent); }
    }

    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { Console.WriteLine(gameObject.name + " plays " + clip.name); }
        public void Stop() { Console.WriteLine(gameObject.name + " stops " + clip.name); }
    }

    public class AudioClip : Object { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color black = new Color(0, 0, 0, 1), white = new Color(1, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768, where Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class GUI
    {
        public static Color color;

        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Input
    {
        internal static bool mouseUp;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory, so they last until DeleteAll or exit. Unity stores them
        /// on disk between runs.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { object value; return values.TryGetValue(key, out value) && value is int ? (int)value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { object value; return values.TryGetValue(key, out value) && value is string ? (string)value : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(scene => scene.Key == name);
            if (index < 0) Debug.LogError("Level '" + name + "' is not in the build");
            else LoadLevel(index);
        }

        public static void LoadLevel(int index) { Host.pending = index; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.quit = true;
        }
    }

    // The host's part: what Unity's player does around the scripts.
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int pending = -1;
        public static bool quit { get; internal set; }
        private static GameObject hovered;

        // Scenes in build order: a name and what builds its objects.
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        // A new player: no objects, nothing saved, nothing pending.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToList()) Object.Destroy(gameObject);
            PlayerPrefs.DeleteAll();
            pending = -1;
            quit = false;
            Input.mouseUp = false;
        }

        // Where the mouse stands for the next frame, and whether the left button comes up there.
        public static void Mouse(Vector3 position, bool click)
        {
            Input.mousePosition = position;
            Input.mouseUp = click;
        }

        // One frame in Unity's order.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(script => !script.awoken))
            {
                script.awoken = true;
                script.Send("Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                script.Send("Start");
            }
            GameObject under = ObjectUnderMouse();
            if (under != hovered)
            {
                if (hovered != null) hovered.SendMessage("OnMouseExit");
                hovered = under;
                if (under != null) under.SendMessage("OnMouseEnter");
            }
            foreach (MonoBehaviour script in Scripts().Where(script => script.started)) script.Send("Update");
            foreach (Animation animation in objects.SelectMany(gameObject => gameObject.components.OfType<Animation>()).ToList()) animation.Advance(deltaTime);
            foreach (MonoBehaviour script in Scripts().Where(script => script.started)) script.Send("OnGUI");
            Input.mouseUp = false;
            if (pending >= 0) Load();
        }

        static List<MonoBehaviour> Scripts() { return objects.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList(); }

        static GameObject ObjectUnderMouse()
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            GameObject nearest = null;
            float distance = float.MaxValue;
            foreach (Collider collider in objects.SelectMany(gameObject => gameObject.components.OfType<Collider>()))
            {
                RaycastHit hit;
                if (collider.Raycast(ray, out hit, float.MaxValue) && hit.distance < distance)
                {
                    nearest = collider.gameObject;
                    distance = hit.distance;
                }
            }
            return nearest;
        }

        static void Load()
        {
            int index = pending;
            pending = -1;
            foreach (GameObject gameObject in objects.Where(gameObject => !gameObject.kept).ToList()) Object.Destroy(gameObject);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            scenes[index].Value();
        }
    }
}
