// Stand-in for the Unity engine, not Unity itself: its objects, components and transforms, with
// only the members that src/ calls. The frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>Goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Host.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        static bool Alive(Object o) => o is not null && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>The first object of that name that is active with all its parents.</summary>
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Adds what [RequireComponent] asks for first; Awake runs at once on an active object.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) Host.Awake(component);
            return component;
        }

        public void SetActive(bool value)
        {
            var wereActive = Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            activeSelf = value;
            foreach (var behaviour in wereActive)
                if (!behaviour.gameObject.activeInHierarchy && behaviour.enabled) Host.Call(behaviour, "OnDisable");
            foreach (var o in Tree().Where(o => o.activeInHierarchy).ToList())
                foreach (var component in o.components.ToList()) Host.Awake(component);
        }

        /// <summary>Calls the method of that name, of any access, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Host.Call(behaviour, methodName, value);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Tree()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            // Enabling calls nothing here, unlike Unity, which calls OnEnable on an active object;
            // disabling an active one calls OnDisable as Unity does.
            set
            {
                bool was = on && gameObject.activeInHierarchy;
                on = value;
                if (was && !value && this is MonoBehaviour behaviour) Host.Call(behaviour, "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the coroutine at once up to its first yield; Host goes on with it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine);
    }

    /// <summary>Flat scenes: a parent's rotation and scale are left out of the world values.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        internal Transform() { }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Quaternion localRotation { get; set; }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                var world = position;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Adds to the stored angles without wrapping, so two Rotate(0, 0, 270) calls leave z at
        /// 540, where Unity's eulerAngles would read 180.
        /// </summary>
        public void Rotate(Vector3 eulers) => localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        /// <summary>
        /// Moves along the world axes whatever the rotation, unlike Unity's Translate, which by
        /// default moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;

        public Vector3 right
        {
            get
            {
                float angle = localRotation.eulerAngles.z * Mathf.Deg2Rad;
                return new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0);
            }
        }
    }
}
