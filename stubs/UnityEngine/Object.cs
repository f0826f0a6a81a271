// Stands in for Unity: objects, their components and transforms, Instantiate and Destroy, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Without Unity's overloaded ==, an object given to Destroy is still not equal to null here,
    /// whereas in Unity a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;
        internal static List<GameObject> doomed = new List<GameObject>();

        internal GameObject owner => this as GameObject ?? ((Component)this).gameObject;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original, null);
            copy.owner.transform.localPosition = position;
            copy.owner.transform.localRotation = rotation;
            return copy;
        }

        // A copy of the object with its children and components; their references into the copied tree point at the copies.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            Copy(original.owner, parent, copies);
            foreach (var (from, to) in copies)
            {
                if (!(to is Component) || to is Transform)
                    continue;
                for (var type = to.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(from);
                        // A private field of a game script is never copied here, even with
                        // SerializeField, and a List field keeps its initial value; Unity copies
                        // both when they are serialized.
                        if ((field.IsPublic || type.Assembly == typeof(Object).Assembly) && value is null or string or ValueType or Object or Array)
                            field.SetValue(to, Remap(value, copies));
                    }
                }
            }
            return (T)copies[original];
        }

        static void Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            var from = original.transform;
            var to = copy.transform;
            to.SetParent(parent, false);
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            copies[original] = copy;
            copies[from] = to;
            foreach (var component in original.components.Skip(1))
                copies[component] = copy.AddComponent(component.GetType());
            foreach (var child in from.children.ToList())
                Copy(child.gameObject, to, copies);
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o)
                return copies.TryGetValue(o, out var copy) ? copy : o;
            if (!(value is Array array))
                return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Remap(array.GetValue(i), copies), i);
            return array;
        }

        // The object and its children go at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            doomed.Add(obj);
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent here, unlike Unity.
        /// </summary>
        internal static void DestroyNow(GameObject obj)
        {
            foreach (var child in obj.transform.children.ToList())
                DestroyNow(child.gameObject);
            obj.transform.SetParent(null, false);
            obj.active = false;
            GameObject.all.Remove(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.owner.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag not defined in the project
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable message is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // A name is matched whole here; Unity also takes a path with '/' through the
            // hierarchy.
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.GetComponent<T>();
                if (component != null)
                    return component;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        // Start goes once, before the first Update or trigger message; messages reach private methods too.
        internal void Message(string method, params object[] args)
        {
            if (!started)
            {
                started = true;
                Message("Start");
            }
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var (position, rotation) = (this.position, this.rotation);
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
            }
        }

        Vector3 TransformPoint(Vector3 point)
        {
            var p = localPosition + localRotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
            return parent == null ? p : parent.TransformPoint(p);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }
    }
}
