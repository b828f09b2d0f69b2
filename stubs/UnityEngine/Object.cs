/*
 * Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
 * Transform, ScriptableObject and the serialization attributes), written for this project from
 * what its scripts call; not the real engine. Engine.cs runs the lifecycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (Gone(a) && Gone(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => instanceId;

        /// <summary>
        /// Only a GameObject can be cloned here: passing a component fails the cast with an
        /// InvalidCastException, whereas Unity clones the component's whole object and returns the
        /// copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, t => { t.position = position; t.rotation = rotation; });

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, t => t.SetParent(parent, false));

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.toDestroy.Add(obj);
        }

        /// <summary>
        /// Any object is kept by marking the root of its hierarchy, whereas Unity applies
        /// DontDestroyOnLoad only to root objects and just logs a warning for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true;

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components on active objects are searched, so asking for GameObject or
            // ScriptableObject gives an empty array here, unlike Unity, which returns those
            // objects too.
            Component[] found = Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            Object[] result = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>Stand-in only: marks a prefab made in code. It and its children never run; its clones do.</summary>
        public bool isPrefab;

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag is set that
        /// is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) transform = t;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Wake(this, c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // The object itself is always searched; its children only while active.
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeInHierarchy)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        /// <summary>
        /// The whole name is compared, so a name containing '/' matches only an object named
        /// exactly that, unlike Unity, which reads '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour b) Engine.Switch(b, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        // Invoked methods are found by name, private ones too, and run on scaled time.
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.clock + time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == (object)this);
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent => parentTransform;
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // Only position and rotation are kept and localScale is left as it was, whereas Unity
            // also adjusts the local scale so that the world scale stays the same.
            if (worldPositionStays) { position = p; rotation = r; }
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        // A path of child names separated by '/'; inactive children are found too.
        public Transform Find(string path) =>
            path.Split('/').Aggregate(this, (t, n) => t?.children.FirstOrDefault(c => c.name == n));
    }

    public class RectTransform : Transform
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SerializePrivateVariables : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
