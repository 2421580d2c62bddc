// Stand-in for the engine's object model (UnityEngine: Object, GameObject, Component, Behaviour, Transform):
// a destroyed object equals null, components live on game objects, children follow their parent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Destroys the object at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t) => Engine.ScheduleDestroy(obj, t);
        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void DestroyObject(Object obj) => Destroy(obj, 0);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        /// <summary>
        /// Only components are searched, so asking for typeof(GameObject) gives an empty array in
        /// this stub. Unity returns the active game objects for that type.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) =>
            Engine.objects.Where(g => g.active && g).SelectMany(g => g.components).Where(c => c && type.IsInstanceOfType(c)).ToArray<Object>();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool isActive = true;
        /// <summary>
        /// Any string can be assigned as a tag here. Unity throws an exception when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>The object's own flag; setting it runs Awake (first time), OnEnable or OnDisable.</summary>
        public bool active
        {
            get => isActive && !destroyed;
            set
            {
                if (isActive == value || destroyed) return;
                isActive = value;
                foreach (var b in components.OfType<Behaviour>().ToList())
                    if (value) Engine.Activate(b);
                    else Engine.Deactivate(b);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (var child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && active) Engine.Activate(b);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().Where(c => c).ToArray();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c && c.GetType().Name == type);
        /// <summary>Depth first through this object and its active children.</summary>
        public Component GetComponentInChildren(Type type)
        {
            if (!active) return null;
            return GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (active)
                foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                    received |= Engine.Call(mb, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object with that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.active && g.name == name);

        public Light light => GetComponent<Light>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIText guiText => GetComponent<GUIText>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);

        public Light light => gameObject.light;
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public GUITexture guiTexture => gameObject.guiTexture;
        public GUIText guiText => gameObject.guiText;
        public Camera camera => gameObject.camera;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        /// <summary>Turning it on or off on an active object runs OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.active && this is MonoBehaviour mb) Engine.Call(mb, value ? "OnEnable" : "OnDisable", null, false);
            }
        }
    }

    public sealed class Transform : Component, System.Collections.IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, s = lossyScale; Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p; rotation = r;
                Vector3 ps = value ? value.lossyScale : Vector3.one;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }
        public Transform root => parentTransform ? parentTransform.root : this;

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition) : localPosition;
            set
            {
                if (!parentTransform) { localPosition = value; return; }
                Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), s = parentTransform.lossyScale;
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
            set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Iterates the direct children.</summary>
        public System.Collections.IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void DetachChildren()
        {
            foreach (var child in children.ToList()) child.parent = null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { Self }
}
