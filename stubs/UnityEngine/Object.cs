// Stand-in for Unity's engine, not Unity's code: objects, components and scripts, with only the
// members the project's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Base of all that a scene holds; a destroyed object equals null.</summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) Host.destroys.Add((obj, Time.clock + t));
        }
        /// <summary>
        /// Only a GameObject can be copied here, and a component throws InvalidCastException. Unity
        /// also accepts a component and copies its object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Host.Copy((GameObject)original, position, rotation);
        public static T FindObjectOfType<T>() where T : Object => Host.Live<T>().FirstOrDefault();
        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            Host.objects.Add(this);
            if (withTransform) AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public Animation animation => GetComponent<Animation>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is sent here. Unity also sends OnEnable or OnDisable to the object's
            // enabled scripts.
            if (value) foreach (var c in components.ToList()) Host.Awake(c);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            if (active) Host.Awake(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        static IEnumerable<GameObject> Present() => Host.objects.Where(o => o.active && !o.destroyed);
        public static GameObject Find(string name) => Present().FirstOrDefault(o => o.name == name);
        /// <summary>
        /// An undefined tag gives null in this stub, and an empty array from
        /// FindGameObjectsWithTag. Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Present().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Present().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public Animation animation => go.animation;
        public Rigidbody rigidbody => go.rigidbody;
        public AudioSource audio => go.GetComponent<AudioSource>();
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        /// <summary>Called on a copy made by Instantiate, to give it state of its own.</summary>
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            if (Host.Method(GetType(), methodName, 0) == null)
                Debug.LogError("Invoke: " + GetType().Name + " has no method " + methodName);
            else
                Host.invokes.Add((this, methodName, Time.clock + time));
        }
        public void CancelInvoke(string methodName) =>
            Host.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
        public static void print(object message) => Debug.Log(message);
        internal override void Copied() => awoken = started = false;
    }

    public class Transform : Component
    {
        /// <summary>
        /// This stub has no parent transforms, so position serves as both the world and the local
        /// position.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Quaternion turn = Quaternion.identity;

        public Quaternion rotation { get => turn; set => turn = value.Normalized(); }
        public Vector3 eulerAngles { get => turn.eulerAngles; set => turn = Quaternion.Euler(value.x, value.y, value.z); }
        public void Rotate(float x, float y, float z) => turn = turn * Quaternion.Euler(x, y, z);
        public Vector3 TransformDirection(float x, float y, float z) => turn * new Vector3(x, y, z);
        public Vector3 TransformDirection(Vector3 direction) => turn * direction;
    }
}
