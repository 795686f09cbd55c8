// Stand-in for the Unity engine (namespace UnityEngine): not Unity's code. It holds, as plain data, the types and members that the
// game's scripts call, and the part of the player that the scripts rely on to run: a scene of game objects, messages sent by method
// name, and the components' life cycle (Awake, Start, Update). Nothing is drawn, played or simulated; a host program builds the scene
// that the Unity editor would hold and drives it frame by frame through Player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        // Clones the object with its children and components; a clone's fields that referred to parts of the original refer to the
        // clone's own parts. During play the clone is awoken at once, as in Unity.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = original.CloneTree(map);
            clone.name = original.name + "(Clone)";
            foreach (Component copy in map.Values.OfType<Component>())
            {
                for (Type type = copy.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(copy);
                        if (value != null && map.TryGetValue(value, out object own))
                            field.SetValue(copy, own);
                        else if (value is UnityEvent)
                            field.SetValue(copy, new UnityEvent());
                    }
                }
            }
            clone.transform.position = position;
            Player.Awake(clone);
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            // Unlike Unity, which destroys an object at the end of the frame and calls OnDestroy,
            // this marks it and takes it out of the scene at once, sending no message.
            obj.transform.Detach();
        }

        public static void DestroyImmediate(GameObject obj)
        {
            Destroy(obj);
        }

        // One scene is all there is: nothing is unloaded.
        public static void DontDestroyOnLoad(GameObject target)
        {
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            Add(componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Player.Roots.Add(this);
            foreach (Type type in componentTypes.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also sends OnEnable or OnDisable and wakes
            // components on their first activation.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = Add((Component)Activator.CreateInstance(componentType));
            Player.Awake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        // Calls the method of that name, public or not, on every component of this object, while the object is active.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                if (activeInHierarchy)
                    Player.Invoke(component, methodName, value);
            }
        }

        public void BroadcastMessage(string methodName, object value = null)
        {
            foreach (GameObject child in Tree().ToList())
                child.SendMessage(methodName, value);
        }

        // This object and its active children, depth first.
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    foreach (GameObject descendant in child.gameObject.Tree())
                        yield return descendant;
                }
            }
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var clone = new GameObject(name) { activeSelf = activeSelf };
            clone.components.Clear();
            map[this] = clone;
            foreach (Component component in components)
                map[component] = clone.Add(component.Copy());
            clone.transform.children = new List<Transform>();
            clone.transform.parent = null;
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParent(clone.transform, false);
            return clone;
        }

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null)
                    return component;
            }
            return default(T);
        }

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Player.SendToAll sends Update whatever this flag holds, so a disabled script still
        /// updates here, unlike Unity, where a disabled MonoBehaviour gets no Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            // The parent's position is added as it stands, without the parent's rotation and scale
            // that Unity applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation)
        {
            localPosition = localPosition + translation;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            Detach();
            parent = newParent;
            if (newParent == null)
                Player.Roots.Add(gameObject);
            else
                newParent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        internal void Detach()
        {
            if (parent == null)
                Player.Roots.Remove(gameObject);
            else
                parent.children.Remove(this);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
        public Vector2 sizeDelta;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A plain field that the host sets; in Unity Camera.main is read-only and finds the
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main;
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Canvas : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        // A sprite of that many pixels, at Unity's 100 pixels a unit.
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds.size = new Vector3(width / 100, height / 100, 0);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get { return _states.TryGetValue(name, out AnimationState state) ? state : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            _states[newName] = new AnimationState();
        }

        // Poses the object as its states stand: there is nothing to pose here.
        public void Sample()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class Collider2D : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow
        {
            get { return new Color(1, 1, 0, 1); }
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

        public float yMax
        {
            get { return y + height; }
        }
    }

    public static class Time
    {
        public static float time { get; set; }
        public static float deltaTime { get; set; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    // The host sets what was pressed for one frame.
    public static class Input
    {
        public static bool MouseButtonDown;
        public static KeyCode KeyDown;

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can be down here; Unity reports the other mouse buttons too.
            return button == 0 && MouseButtonDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyDown;
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.GetCurrentDirectory();

        // The host sees it and quits.
        public static bool QuitRequested { get; private set; }

        public static void Quit()
        {
            // Unity ends the player here; this only sets QuitRequested, and the calling script
            // runs on.
            QuitRequested = true;
        }
    }

    public enum ScreenOrientation
    {
        AutoRotation
    }

    public static class Screen
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
        public static ScreenOrientation orientation;
    }

    public static class Resources
    {
        // The sprite whose PNG file is in Assets/Resources, sized from the file's header; null where there is none.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".png");
            if (typeof(T) != typeof(Sprite) || !File.Exists(file))
                return null;
            byte[] png = File.ReadAllBytes(file);
            return new Sprite(path, png[18] * 256 + png[19], png[22] * 256 + png[23]) as T;
        }
    }

    // The player's loop, which Unity runs itself: the host loads the scene it has built and then runs it a frame at a time.
    public static class Player
    {
        public static List<GameObject> Roots = new List<GameObject>();
        static bool _loaded;

        // Every component is awoken, then started, as Unity loads a scene.
        public static void Load()
        {
            _loaded = true;
            StartNew();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            StartNew();
            // Only Update is sent each frame; Unity also sends LateUpdate and FixedUpdate and runs
            // coroutines, none of which happens here.
            SendToAll("Update");
            Input.MouseButtonDown = false;
            Input.KeyDown = KeyCode.None;
        }

        public static void SendToAll(string methodName, object value = null)
        {
            foreach (GameObject g in Scene())
                g.SendMessage(methodName, value);
        }

        public static List<GameObject> Scene()
        {
            return Roots.Where(r => r.activeSelf).SelectMany(r => r.Tree()).ToList();
        }

        static void StartNew()
        {
            foreach (GameObject g in Scene())
                Awake(g);
            foreach (GameObject g in Scene())
            {
                foreach (Component c in g.components.ToList().Where(c => !c.started && g.activeInHierarchy))
                {
                    c.started = true;
                    Invoke(c, "Start");
                }
            }
        }

        internal static void Awake(GameObject root)
        {
            if (!_loaded || !root.activeInHierarchy)
                return;
            foreach (GameObject g in root.Tree().ToList())
            {
                foreach (Component c in g.components.ToList().Where(c => !c.awoken))
                {
                    c.awoken = true;
                    Invoke(c, "Awake");
                }
            }
        }

        internal static void Invoke(Component component, string methodName, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> _listeners = new List<Action>();

        public void AddListener(Action call)
        {
            _listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in _listeners.ToList())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

// The game's files import these two namespaces and call nothing in them.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
    }
}
