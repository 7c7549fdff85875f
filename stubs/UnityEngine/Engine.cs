// Stand-in for the Unity engine (UnityEngine): the engine's inner state and frame loop behind Host, Object,
// GameObject, MonoBehaviour and SceneManager. Internal; the host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public double due;
            public long seq;
        }

        internal const int KeptScene = -1; // the DontDestroyOnLoad scene

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<BoxCollider> boxes = new List<BoxCollider>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static readonly List<KeyValuePair<string, int>> pendingLoads = new List<KeyValuePair<string, int>>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static string[] buildScenes = new string[0];
        static int nextSceneHandle = 1;
        internal static Scene activeScene = new Scene(nextSceneHandle++, "", -1);
        internal static bool building, loading, inFrame;
        internal static int frame;
        static long invokeSeq;

        // ---- messages ----

        internal static void Report(Exception e)
        {
            Console.Error.WriteLine(e);
            exceptions.Add(e);
        }

        // A method found by its exact name, private ones too, declared by the script's classes.
        static MethodInfo FindMethod(Type type, string name, Type argType)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + (argType == null ? "" : argType.FullName);
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (argType == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(argType)) { found = m; break; }
                }
            }
            methodCache[key] = found;
            return found;
        }

        static void Run(MonoBehaviour target, MethodInfo m, object arg)
        {
            try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new object[] { arg }, null); }
            catch (Exception e) { Report(e); }
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg == null ? null : arg.GetType());
            if (m != null) Run(mb, m, arg);
        }

        // Sends to every script on the object, enabled or not, even if one of them deactivates it meanwhile.
        internal static void SendToAll(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, name, arg);
        }

        static bool Ready(MonoBehaviour mb) { return mb.started && mb.enabled && !mb.destroyed && mb.go.Live; }

        // ---- components and activation ----

        internal static Component AddComponentTo(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is BoxCollider box) boxes.Add(box);
            if (c is Camera cam) cameras.Add(cam);
            return c;
        }

        // Awake once, then OnEnable if the script is enabled and has not had it since it last became active.
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awakened)
            {
                mb.awakened = true;
                Call(mb, "Awake");
            }
            if (!mb.destroyed && mb.enabled && !mb.enableSent && mb.go.Live)
            {
                mb.enableSent = true;
                Call(mb, "OnEnable");
            }
        }

        static void Activate(GameObject go)
        {
            if (!go.Live) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && go.Live) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        /// <summary>
        /// This only clears enableSent and sends no OnDisable, unlike Unity, which calls OnDisable
        /// on each enabled script of an object that goes inactive.
        /// </summary>
        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components)
                if (c is MonoBehaviour mb) mb.enableSent = false;
            foreach (Transform child in go.transform.children) Deactivate(child.gameObject);
        }

        // Called after SetActive or SetParent: wakes what became active, stops the coroutines of what did not stay.
        internal static void LiveChanged(GameObject go, bool wasLive)
        {
            bool live = go.Live;
            if (!wasLive && live && !building) Activate(go);
            else if (wasLive && !live)
            {
                Deactivate(go);
                foreach (Coroutine co in coroutines)
                    if (co.owner.destroyed || !co.owner.go.Live) co.dead = true;
            }
        }

        // ---- Find ----

        internal static IEnumerable<T> FindAll<T>() where T : Object
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go is T g && go.Live) yield return g;
                foreach (Component c in go.components)
                    if (c is T t && go.Live) yield return t;
            }
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject;
            if (ReferenceEquals(source, null) && original is Component comp) source = comp.go;
            if (ReferenceEquals(source, null)) throw new ArgumentException("Instantiate needs a GameObject or a Component");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (!building) Activate(clone);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.selfActive = src.selfActive;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            if (!ReferenceEquals(parent, null))
            {
                go.transform.parentT = parent.transform;
                parent.transform.children.Add(go.transform);
            }
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = AddComponentTo(go, c.GetType());
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go, map);
            return go;
        }

        static bool IsBookkeeping(Type t)
        {
            return t == null || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object);
        }

        /// <summary>
        /// Copies every instance field not marked NonSerialized, private ones included. Unity's
        /// Instantiate copies only serialized fields (public or marked SerializeField) and leaves
        /// the rest at their defaults.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).CopyEnabled(b);
            for (Type t = src.GetType(); !IsBookkeeping(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        // References into the original hierarchy point to the clone's counterparts; arrays, lists and events are copied.
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) { object m; return map.TryGetValue(v, out m) ? m : v; }
            if (v is UnityEvent e)
            {
                // Listeners added with AddListener carry over to the clone. In Unity, Instantiate
                // copies only persistent listeners, so ones added at run time are lost.
                UnityEvent copy = (UnityEvent)Activator.CreateInstance(e.GetType(), true);
                copy.listeners = new List<UnityAction>(e.listeners);
                return copy;
            }
            Type type = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as a plain class instance or a dictionary, is shared by
            // the original and the clone. Unity deep-copies serializable classes and does not copy
            // dictionaries.
            return v;
        }

        // ---- Destroy and DontDestroyOnLoad ----

        internal static void MarkDestroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is Transform) { Console.Error.WriteLine("Can't destroy Transform component of '" + obj.name + "'."); return; }
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void DestroyTree(GameObject go)
        {
            Transform p = go.transform.parentT;
            if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
            MarkTree(go);
        }

        static void MarkTree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkTree(child.gameObject);
        }

        /// <summary>
        /// Destroyed objects and components are only flagged and dropped from the lists, with no
        /// OnDisable or OnDestroy sent; Unity sends both to the destroyed scripts.
        /// </summary>
        static void ProcessDestroy()
        {
            Object[] list = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in list)
            {
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyTree(go);
                else if (o is Component c) { c.go.components.Remove(c); c.destroyed = true; }
                else o.destroyed = true;
            }
            Cleanup();
        }

        static void Cleanup()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            boxes.RemoveAll(o => o.destroyed);
            cameras.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.dead || c.owner.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
            pendingDestroy.RemoveAll(o => o.destroyed);
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component c) go = c.go;
            if (!ReferenceEquals(go, null)) go.Root.sceneHandle = KeptScene;
        }

        // ---- Invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float delay)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, null);
            if (m == null) { Console.Error.WriteLine("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called."); return; }
            invokes.Add(new Invocation { target = mb, method = m, due = Time.now + delay, seq = invokeSeq++ });
        }

        static void RunInvokes()
        {
            List<Invocation> due = new List<Invocation>();
            invokes.RemoveAll(i => { if (i.due > Time.now) return false; due.Add(i); return true; });
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (Invocation i in due)
                if (!i.target.destroyed) Run(i.target, i.method, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.destroyed || !mb.go.Live)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = mb;
            co.routine = routine;
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { co.dead = true; return; }
            // Only WaitForSeconds delays by time. Any other yielded value resumes on the next
            // frame, including a Coroutine or a WaitForEndOfFrame. Unity would instead wait for
            // the nested coroutine to finish or for the end of the frame.
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeFrame = frame + 1;
            co.resumeTime = wait != null ? Time.now + wait.seconds : double.NegativeInfinity;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.dead) continue;
                if (co.owner.destroyed || !co.owner.go.Live) { co.dead = true; continue; }
                if (frame >= co.resumeFrame && Time.now >= co.resumeTime) Step(co);
            }
            coroutines.RemoveAll(c => c.dead);
        }

        // ---- scenes ----

        internal static int IndexOf(string name) { return Array.IndexOf(buildScenes, name); }

        internal static string NameOf(int index)
        {
            if (index < 0 || index >= buildScenes.Length) throw new ArgumentException("Scene with build index " + index + " is not in the build list.");
            return buildScenes[index];
        }

        internal static void RequestLoad(string name, int index)
        {
            pendingLoads.Add(new KeyValuePair<string, int>(name, index));
            if (!inFrame && !loading) RunPendingLoads();
        }

        static void RunPendingLoads()
        {
            while (pendingLoads.Count > 0)
            {
                KeyValuePair<string, int> next = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                Load(next.Key, next.Value);
            }
        }

        // Drops the current scene's objects (not the kept ones), makes the new scene active, lets the host build
        // it on sceneLoaded, then sends Awake and OnEnable to its active scripts.
        static void Load(string name, int index)
        {
            loading = true;
            try
            {
                foreach (GameObject go in objects)
                    if (!go.destroyed && ReferenceEquals(go.transform.parentT, null) && !go.prefabRoot && go.sceneHandle != KeptScene)
                        MarkTree(go);
                Cleanup();
                activeScene = new Scene(nextSceneHandle++, name, index);
                building = true;
                try { SceneManager.RaiseLoaded(activeScene); }
                finally { building = false; }
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.destroyed && mb.go.Live && (!mb.awakened || (mb.enabled && !mb.enableSent))) Wake(mb);
            }
            finally { loading = false; }
        }

        internal static AsyncOperation LoadAsync(string name, int index)
        {
            AsyncOperation op = new AsyncOperation(name, index);
            asyncLoads.Add(op);
            return op;
        }

        static void RunAsyncLoads()
        {
            foreach (AsyncOperation op in asyncLoads.ToArray())
            {
                // Progress grows by a fixed 0.3 each frame rather than following real loading work
                // as in Unity. From 0 it goes 0.3, then 0.6, then 0.9 on the third frame, when
                // activation can happen.
                if (op.progress < 0.9f) op.progress = op.progress + 0.3f >= 0.9f - 1e-4f ? 0.9f : op.progress + 0.3f;
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    asyncLoads.Remove(op);
                    Load(op.sceneName, op.sceneIndex);
                    op.isDone = true;
                    op.progress = 1f;
                }
            }
        }

        // ---- the frame ----

        internal static void Frame(float seconds)
        {
            // Only Start, Update, invokes, coroutines, LateUpdate, OnPreCull and OnPreRender run
            // here; unlike Unity, there is no FixedUpdate, physics or OnGUI step.
            if (inFrame) throw new InvalidOperationException("Host.Frame was called inside a frame.");
            inFrame = true;
            try
            {
                frame++;
                Time.delta = seconds * Time.timeScale;
                Time.now += Time.delta;

                for (int i = 0; i < behaviours.Count; i++)
                {
                    MonoBehaviour mb = behaviours[i];
                    if (!mb.started && mb.awakened && mb.enabled && !mb.destroyed && mb.go.Live)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }

                MonoBehaviour[] snapshot = behaviours.ToArray();
                foreach (MonoBehaviour mb in snapshot) if (Ready(mb)) Call(mb, "Update");
                RunInvokes();
                RunCoroutines();
                foreach (MonoBehaviour mb in snapshot) if (Ready(mb)) Call(mb, "LateUpdate");

                foreach (Camera cam in cameras.ToArray())
                {
                    if (cam.destroyed || !cam.enabled || !cam.gameObject.Live) continue;
                    Component[] scripts = cam.gameObject.components.ToArray();
                    foreach (Component c in scripts) if (c is MonoBehaviour mb && Ready(mb)) Call(mb, "OnPreCull");
                    foreach (Component c in scripts) if (c is MonoBehaviour mb && Ready(mb)) Call(mb, "OnPreRender");
                }

                RunAsyncLoads();
                RunPendingLoads();
                ProcessDestroy();
                Input.EndFrame();
            }
            finally { inFrame = false; }
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects) MarkTree(go);
            objects.Clear();
            behaviours.Clear();
            boxes.Clear();
            cameras.Clear();
            invokes.Clear();
            coroutines.Clear();
            asyncLoads.Clear();
            pendingLoads.Clear();
            pendingDestroy.Clear();
            exceptions.Clear();
            buildScenes = new string[0];
            activeScene = new Scene(nextSceneHandle++, "", -1);
            building = loading = inFrame = false;
            frame = 0;
            Time.now = 0;
            Time.delta = 0;
            Time.timeScale = 1f;
            Input.Reset();
            SceneManager.ClearHandlers();
        }
    }
}
