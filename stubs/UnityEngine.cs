// Plain stand-in of the Unity engine (the host, which is not here): the members the project's
// scripts call, plus what the host (example/) and the uFrame replacement need to run them: a
// GameObject tree with components, Instantiate, scenes registered by name, key input and one call
// (Engine.RunFrame) that runs a frame. No renderer: a GameObject's state is what is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unlike Unity, which names the copy after the original with "(Clone)" appended, the copy
        /// here keeps the original's name unchanged.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var root = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<object, object>();
            Engine.building++;
            var clone = GameObject.CloneTree(root, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component component)
                    Engine.CopyFields(component, (Component)pair.Value, map);
            }
            Engine.building--;
            Engine.Awaken(clone);
            return (T)map[original];
        }

        /// <summary>
        /// Destruction here is immediate, unlike Unity, which waits until after the current Update
        /// loop. Removing a single component calls no OnDestroy on it, while Unity does call it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string sceneName = Engine.CurrentScene;
        internal bool isAsset;
        private bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
            Engine.objects.Add(this);
        }

        private GameObject(GameObject original)
        {
            name = original.name;
            active = original.active;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is called here when the active state changes;
        /// only Awake runs, and only for components that have not yet awoken.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Engine.Awaken(this);
            return component;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform t)
                transform = t;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
                return new T[0];
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive)))
                .ToArray();
        }

        internal static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
        {
            var clone = new GameObject(original);
            map[original] = clone;
            foreach (var component in original.components)
            {
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (var child in original.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(clone.transform);
            return clone;
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToList())
                child.gameObject.DestroyTree();
            Engine.objects.Remove(this);
            foreach (var component in components.ToList())
                Engine.Call(component, "OnDestroy");
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;

        public bool done { get { return stack.Count == 0; } }

        /// <summary>
        /// Runs until the next yield: null or any other value waits a frame, an IEnumerator runs
        /// nested and a Coroutine is waited for.
        /// </summary>
        internal void Step()
        {
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (top.Current is Coroutine waited && !waited.done)
                    return;
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                    stack.Push(nested);
                else
                    return;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this };
            coroutine.stack.Push(routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] private Transform _parent;

        public Vector3 position;

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot;
        public Vector3 localPosition;

        /// <summary>
        /// x and y are always 0 here, unlike Unity, where they are minus the pivot times the size.
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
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

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public enum TextAnchor
    {
        UpperLeft,
    }

    public enum KeyCode
    {
        None,
        Escape,
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Values live only in memory for the life of the process, unlike Unity, which stores them on
    /// disk so they survive between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// The setting PERSISTENT_DATA_PATH points it elsewhere; the host may also set it.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Path.GetTempPath(), "MatchThree");

        /// <summary>
        /// Nothing is opened here, unlike Unity, which hands the URL to the system; the URL is only
        /// added to openedURLs.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// No sound plays here. isPlaying stays true until something sets it, unlike Unity, where
        /// it turns false once the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    /// <summary>
    /// What the host calls: register scenes with SceneManagement.SceneManager.Register, load one,
    /// press keys and run frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string CurrentScene;
        internal static int building;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The live objects at the top of the hierarchy, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(o => o.transform.parent == null && !o.isAsset).ToList(); }
        }

        /// <summary>
        /// Takes a GameObject out of the scene, as a prefab asset that is only instantiated.
        /// </summary>
        public static GameObject Asset(GameObject go)
        {
            go.isAsset = true;
            return go;
        }

        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        /// <summary>
        /// Starts the components that have not started, steps the coroutines, calls Update, then
        /// releases the pressed keys.
        /// </summary>
        public static void RunFrame()
        {
            foreach (var behaviour in Live())
            {
                if (!behaviour.started && behaviour.awoken)
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (objects.Contains(coroutine.owner.gameObject))
                    Guard(coroutine.Step);
                if (coroutine.done || !objects.Contains(coroutine.owner.gameObject))
                    coroutines.Remove(coroutine);
            }
            foreach (var behaviour in Live().Where(b => b.started))
                Call(behaviour, "Update");
            Input.pressed.Clear();
        }

        /// <summary>
        /// Destroys every object, as when the player quits.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in Roots)
                root.DestroyTree();
            objects.Clear();
            coroutines.Clear();
            SceneManagement.SceneManager.loaded.Clear();
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
        }

        internal static void Awaken(GameObject go)
        {
            if (building > 0 || !go.activeInHierarchy)
                return;
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var child in go.transform.children.ToList())
                Awaken(child.gameObject);
        }

        /// <summary>
        /// Calls a message method by name, private ones too; an exception is logged, as Unity does.
        /// </summary>
        internal static object Call(Component component, string message)
        {
            var type = component.GetType();
            if (!methods.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            object result = null;
            if (method != null)
                Guard(() => result = method.Invoke(component, null));
            return result;
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }

        /// <summary>
        /// Copies what Unity serializes: references inside the cloned tree point at the clones,
        /// other objects are shared, serializable values are copied deep and delegates dropped.
        /// </summary>
        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsNotSerialized && !field.IsInitOnly)
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            if (value is Object || value.GetType().IsValueType && !value.GetType().IsSerializable)
                return map.TryGetValue(value, out var mapped) ? mapped : value;
            if (value is Delegate)
                return null;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    var itemCopy = CopyValue(item, map);
                    if (itemCopy != null || item == null)
                        copy.Add(itemCopy);
                }
                return copy;
            }
            if (!value.GetType().IsSerializable && value.GetType().Namespace?.StartsWith("UnityEngine") != true)
                return value;
            var clone = value.GetType().GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(value.GetType())
                : RuntimeHelpers.GetUninitializedObject(value.GetType());
            CopyFields(value, clone, map);
            return clone;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> registered = new Dictionary<string, Action>();
        internal static readonly List<string> loaded = new List<string>();

        /// <summary>
        /// The host's part: what the editor's scene file would hold, built in code.
        /// </summary>
        public static void Register(string sceneName, Action build)
        {
            registered[sceneName] = build;
        }

        public static IEnumerable<string> LoadedScenes
        {
            get { return loaded.ToList(); }
        }

        /// <summary>
        /// The scene is built at once and its objects get Awake before this returns, unlike Unity,
        /// where a scene loaded this way is only ready in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
                Engine.Reset();
            var previous = Engine.CurrentScene;
            var before = Engine.objects.Count;
            Engine.CurrentScene = sceneName;
            Engine.building++;
            try
            {
                registered[sceneName]();
            }
            finally
            {
                Engine.building--;
                Engine.CurrentScene = previous ?? sceneName;
            }
            loaded.Add(sceneName);
            foreach (var go in Engine.objects.Skip(before).Where(o => o.transform.parent == null).ToList())
                Engine.Awaken(go);
        }

        public static void UnloadScene(string sceneName)
        {
            foreach (var root in Engine.Roots.Where(o => o.sceneName == sceneName))
                root.DestroyTree();
            loaded.Remove(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (var listener in listeners.ToList())
                listener();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right;
    }

    public class GridLayoutGroup : Behaviour
    {
        public enum Corner
        {
            UpperLeft,
        }

        public enum Axis
        {
            Horizontal,
        }

        public Corner startCorner;
        public Axis startAxis;
        public TextAnchor childAlignment;
        public Vector2 spacing;
        public Vector2 cellSize;
        public RectOffset padding = new RectOffset();
        public int constraintCount;
    }
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.Serialization
{
}
