// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour,
// coroutine handles and the two field attributes the scripts use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Equals compares references only, so a destroyed object is not Equals(null) here, unlike
        /// the == operator above and unlike Unity's Equals, which treats a destroyed object as
        /// null.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }
        public static void Destroy(Object obj) { Engine.MarkDestroy(obj); }
        public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in Engine.FindAll<T>()) return t;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return new List<T>(Engine.FindAll<T>()).ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool prefabRoot;
        internal int sceneHandle;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            sceneHandle = Engine.activeScene.handle;
            Engine.objects.Add(this);
            Engine.AddComponentTo(this, typeof(Transform));
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        /// <summary>
        /// Any string is taken as a tag here, whereas Unity throws for a tag that is not defined in
        /// the project.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; !ReferenceEquals(t, null); t = t.parentT)
                    if (!t.gameObject.selfActive) return false;
                return true;
            }
        }

        internal GameObject Root
        {
            get
            {
                Transform t = transform;
                while (!ReferenceEquals(t.parentT, null)) t = t.parentT;
                return t.gameObject;
            }
        }
        internal bool IsPrefab { get { return Root.prefabRoot; } }
        // Active in a loaded scene: what receives messages, physics and Find.
        internal bool Live { get { return !destroyed && activeInHierarchy && !IsPrefab; } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool wasLive = Live;
            selfActive = value;
            Engine.LiveChanged(this, wasLive);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(Transform)) return (T)(Component)transform;
            Component c = Engine.AddComponentTo(this, typeof(T));
            if (c is MonoBehaviour mb && Live && !Engine.building) Engine.Wake(mb);
            return (T)c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            foreach (T t in ChildComponents<T>()) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return new List<T>(ChildComponents<T>()).ToArray(); }

        IEnumerable<T> ChildComponents<T>()
        {
            if (!activeInHierarchy) yield break;
            foreach (Component c in components.ToArray()) if (c is T t) yield return t;
            foreach (Transform child in transform.children.ToArray())
                foreach (T t in child.gameObject.ChildComponents<T>()) yield return t;
        }

        public static GameObject Find(string name)
        {
            // The whole name must match here, whereas Unity's Find also takes a path through the
            // hierarchy such as "a/b".
            foreach (GameObject go in Engine.objects) if (go.name == name && go.Live) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            // An undefined tag gives an empty array here rather than the exception Unity throws.
            foreach (GameObject go in Engine.objects) if (go.tag == tag && go.Live) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (ReferenceEquals(mb, null)) return;
                if (!value) mb.enableSent = false;
                else if (mb.awakened && go.Live && !Engine.building) Engine.Wake(mb);
            }
        }
        internal void CopyEnabled(Behaviour from) { _enabled = from._enabled; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened, enableSent, started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
        internal bool dead;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class RangeAttribute : System.Attribute
    {
        /// <summary>
        /// The bounds are dropped in this stub, whereas Unity's RangeAttribute keeps them in its
        /// min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
