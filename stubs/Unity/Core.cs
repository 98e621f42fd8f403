// Stand-in for the Unity engine's object model (not Unity itself): GameObject, Component,
// MonoBehaviour and their lifecycle, the frame step, coroutines and prefab loading from Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            // Unity destroys objects at the end of the frame. This stub destroys them at once, and
            // a component destroyed on its own gets no OnDestroy.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && c.gameObject != null) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.keepOnLoad = true;
        }

        /// <summary>Instantiating a prefab builds a fresh copy of it, as deserializing one does.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? (original as Component).gameObject;
            if (go.prefab == null) throw new NotSupportedException("only prefabs can be instantiated here");
            // Unity copies the original's current field values. This stub rebuilds the object from
            // its type and path, so changes made to the original at run time are not copied.
            GameObject copy = Prefab.Build(go.prefab.Item1, go.prefab.Item2, null, 0).gameObject;
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal Tuple<Type, string> prefab;
        internal bool keepOnLoad;
        private bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("GameObject") { }
        public GameObject(string _name)
        {
            name = _name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            // Unity calls OnEnable after Awake, and SetActive calls OnEnable and OnDisable. This
            // stub never calls either.
            c.SendMessageIfExists("Awake");
            return c;
        }
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>()
        {
            // Unity's GetComponentsInChildren skips inactive children by default. This stub
            // includes them.
            return GetComponents<T>().Concat(all.Where(g => g.transform.parent == transform).SelectMany(g => g.GetComponentsInChildren<T>())).ToArray();
        }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        internal void DestroyTree()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (GameObject child in all.Where(g => g.transform.parent == transform).ToList()) child.DestroyTree();
            foreach (Component c in components.ToList())
            {
                c.SendMessageIfExists("OnDestroy");
                c.destroyed = true;
            }
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        private static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal bool SendMessageIfExists(string message)
        {
            var key = Tuple.Create(GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return false;
            try { method.Invoke(this, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unlike Unity, position is a plain field: moving a parent does not move its children.
        /// </summary>
        public Vector3 position;
        public Transform parent { get; private set; }
        public void SetParent(Transform _parent) { parent = _parent; }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitFor;
        internal bool done;
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float _seconds) { seconds = _seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        internal Action onFrame;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Runs scripts as the engine does: Start once, then Update, then the coroutines, each frame.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        public void StopAllCoroutines() { coroutines.RemoveAll(c => c.owner == this); }

        /// <summary>The host's frame step.</summary>
        public static void StepFrame(float _deltaTime = 1f / 30f)
        {
            Time.deltaTime = _deltaTime;
            Time.time += _deltaTime;
            Time.frameCount++;
            foreach (AsyncOperation op in operations.ToList()) op.onFrame();
            foreach (Behaviour b in GameObject.all.ToList().SelectMany(g => g.components.ToList()).OfType<Behaviour>().ToList())
            {
                if (b.destroyed || !b.isActiveAndEnabled) continue;
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null && !mb.started)
                {
                    mb.started = true;
                    b.SendMessageIfExists("Start");
                    if (b.destroyed || !b.isActiveAndEnabled) continue;
                }
                b.SendMessageIfExists("Update");
            }
            // Unity resumes a WaitForEndOfFrame at the end of the same frame. Here it waits, as
            // null does, for the next StepFrame.
            foreach (Coroutine c in coroutines.ToList())
            {
                // Unity also stops coroutines when their object is deactivated. This stub drops
                // them only once the owner is destroyed.
                if (c.owner.destroyed) { coroutines.Remove(c); continue; }
                if (c.waitFor is float until && Time.time < until) continue;
                if (c.waitFor is AsyncOperation op && !op.isDone) continue;
                if (c.waitFor is Coroutine other && !other.done) continue;
                Advance(c);
            }
            Input.keysDown.Clear();
        }

        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (current is AsyncOperation op && op.isDone) continue;
                c.waitFor = current is WaitForSeconds w ? (object)(Time.time + w.seconds) : current;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// Resources stand-in: text assets are the files under Resources/ beside the program; a prefab
    /// is its component with every serialized Component or GameObject field filled with a fresh one
    /// (arrays and lists with four), and the values of Resources/{path}.json applied (an array of
    /// objects gives the values of each element in turn).
    /// </summary>
    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Directory.Exists(Root) ? Directory.GetFiles(Root, "*", SearchOption.AllDirectories)
                    .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(Root, f), null).Replace('\\', '/') == path) : null;
                return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            // Unity gives null when no asset exists at the path. For prefabs this stub always
            // gives a template of type T, kept out of GameObject.all so it is never stepped or
            // found.
            GameObject template = new GameObject(path) { prefab = Tuple.Create(typeof(T), path) };
            GameObject.all.Remove(template);
            template.Attach((Component)Activator.CreateInstance(typeof(T)));
            return template.GetComponent<T>();
        }
    }

    internal static class Prefab
    {
        private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Component Build(Type type, string path, Transform parent, int depth)
        {
            GameObject go = new GameObject(type.Name) { prefab = path == null ? null : Tuple.Create(type, path) };
            go.transform.SetParent(parent);
            Component c = go.Attach((Component)Activator.CreateInstance(type));
            if (depth < 4) Fill(c, go.transform, depth);
            string file = path == null ? null : Path.Combine(Resources.Root, path + ".json");
            if (file != null && File.Exists(file)) Apply(c, JObject.Parse(File.ReadAllText(file)));
            c.SendMessageIfExists("Awake");
            return c;
        }

        private static void Fill(object target, Transform parent, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(FIELDS))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (Fresh(ft, parent, depth, out object value)) f.SetValue(target, value);
                    else if (ft.IsArray && Fresh(ft.GetElementType(), parent, depth, out _))
                    {
                        Array array = Array.CreateInstance(ft.GetElementType(), 4);
                        for (int i = 0; i < 4; i++) { Fresh(ft.GetElementType(), parent, depth, out object e); array.SetValue(e, i); }
                        f.SetValue(target, array);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Fresh(ft.GetGenericArguments()[0], parent, depth, out _))
                    {
                        IList list = (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < 4; i++) { Fresh(ft.GetGenericArguments()[0], parent, depth, out object e); list.Add(e); }
                        f.SetValue(target, list);
                    }
                }
            }
        }

        private static bool Fresh(Type type, Transform parent, int depth, out object value)
        {
            value = null;
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(); go.transform.SetParent(parent); value = go;
            }
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform))
            {
                value = Build(type, null, parent, depth + 1);
            }
            return value != null;
        }

        private static void Apply(object target, JObject values)
        {
            foreach (var pair in values)
            {
                FieldInfo f = null;
                for (Type t = target.GetType(); t != null && f == null; t = t.BaseType) f = t.GetField(pair.Key, FIELDS);
                if (f == null) throw new MissingFieldException(target.GetType().Name, pair.Key);
                if (pair.Value is JObject nested) Apply(f.GetValue(target), nested);
                else if (pair.Value is JArray items && f.GetValue(target) is IList elements && items.All(i => i is JObject))
                    for (int i = 0; i < items.Count; i++) Apply(elements[i], (JObject)items[i]);
                else f.SetValue(target, pair.Value.ToObject(f.FieldType));
            }
        }
    }
}
