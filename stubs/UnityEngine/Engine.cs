// Stand-in for the Unity engine's player loop: scenes built by registered builders, Awake, Start,
// Update, coroutines and LateUpdate for live objects, Instantiate and Destroy, messages found by
// name, physics overlap messages, and NGUI-style presses. The console start drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long, so Time.deltaTime never varies, whereas in Unity it
        /// follows the real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> _live = new List<GameObject>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<string, AsyncOperation>> _loads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly List<Object> _doomed = new List<Object>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        static HashSet<KeyValuePair<Collider, Collider>> _contacts = new HashSet<KeyValuePair<Collider, Collider>>();
        static List<Component> _pendingAwake;

        internal static double time;
        static int frameCount;

        /// <summary>The live scene objects, prefab assets left out.</summary>
        public static IList<GameObject> Objects { get { return _live.AsReadOnly(); } }
        internal static List<GameObject> Live { get { return new List<GameObject>(_live); } }

        public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

        /// <summary>Builds a scene: every object and field first, then Awake on all of them.</summary>
        public static void LoadScene(string name)
        {
            List<Component> pending = new List<Component>();
            _pendingAwake = pending;
            try
            {
                _scenes[name]();
            }
            finally
            {
                _pendingAwake = null;
            }
            foreach (Component c in pending)
            {
                if (!c.gameObject.isAsset && !c.destroyed) { Awaken(c); }
            }
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            _loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        /// <summary>Forgets every object, scene, prefab, coroutine and the clock.</summary>
        public static void Clear()
        {
            foreach (GameObject go in Live) { DestroyNow(go); }
            _live.Clear();
            _scenes.Clear();
            _loads.Clear();
            _doomed.Clear();
            _coroutines.Clear();
            _contacts.Clear();
            Resources.Clear();
            Input.Clear();
            time = 0;
            frameCount = 0;
            Time.deltaTime = 0;
            AudioListener.volume = 1;
        }

        internal static void Created(GameObject go) { _live.Add(go); }

        internal static void Added(Component c)
        {
            if (_pendingAwake != null) { _pendingAwake.Add(c); }
            else if (!c.gameObject.isAsset) { Awaken(c); }
        }

        static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) { Invoke(mb, "Awake"); }
            AudioSource source = c as AudioSource;
            if (source != null && source.playOnAwake) { source.Play(); }
        }

        internal static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            _live.Remove(go);
            foreach (Transform child in go.transform) { MakeAsset(child.gameObject); }
        }

        // ---- Instantiate and Destroy ----

        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> saved = _pendingAwake;
            List<Component> pending = new List<Component>();
            _pendingAwake = pending;
            GameObject clone;
            try
            {
                clone = CloneTree(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform)) { CopyFields(pair.Key, pair.Value, map); }
                }
            }
            finally
            {
                _pendingAwake = saved;
            }
            clone.name = source.name + "(Clone)";
            if (saved != null) { saved.AddRange(pending); }
            else
            {
                foreach (Component c in pending)
                {
                    if (!c.destroyed) { Awaken(c); }
                }
            }
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParentKeepingLocal(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) { continue; }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                _pendingAwake.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform) { CloneTree(child.gameObject, go.transform, map); }
            return go;
        }

        /// <summary>
        /// Copies what the engine serializes: public or SerializeField fields of scripts, and all the
        /// state of the engine's own components. References into the original point at the clone.
        /// </summary>
        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            // Fields that hold other objects, except arrays and generic lists, end up shared by
            // the original and the clone; Unity copies [Serializable] class fields by value and
            // leaves out types it cannot serialize.
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) { continue; }
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) { continue; }
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) { copy.SetValue(Remap(copy.GetValue(i), map), i); }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) { copy.Add(Remap(item, map)); }
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !_doomed.Contains(obj)) { _doomed.Add(obj); }
        }

        internal static void DestroyNow(Object obj)
        {
            // No OnDisable or OnDestroy message reaches the scripts here, whereas Unity sends
            // OnDestroy to each script of a destroyed object.
            if (!obj) { return; }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform) { DestroyNow(child.gameObject); }
                go.transform.SetParentKeepingLocal(null);
                foreach (Component c in go.components) { c.destroyed = true; }
                go.destroyed = true;
                _live.Remove(go);
            }
            else if (component != null && !(component is Transform))
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else if (component == null)
            {
                obj.destroyed = true;
            }
        }

        // ---- Finding ----

        static IEnumerable<Component> LiveComponents(Type type)
        {
            foreach (GameObject go in Live)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed) { yield return c; }
                }
            }
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (Component c in LiveComponents(type)) { return c; }
            return null;
        }

        /// <summary>Returns an array of the type asked for, so callers may cast it.</summary>
        internal static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = new List<Component>(LiveComponents(type));
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) { result.SetValue(found[i], i); }
            return (Object[])result;
        }

        // ---- Messages ----

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            MethodInfo found;
            if (_methods.TryGetValue(key, out found)) { return found; }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
                }
            }
            _methods[key] = found;
            return found;
        }

        static void Invoke(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) { return; }
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        internal static void Send(GameObject go, string name, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed) { Invoke(mb, name, args); }
            }
        }

        /// <summary>
        /// An NGUI press on the named object: OnPress(true) then OnPress(false), only while its
        /// collider is enabled. Returns whether the press reached it.
        /// </summary>
        public static bool Press(string name)
        {
            GameObject go = GameObject.Find(name);
            // The object is found by name, with no ray cast or depth test as NGUI's UICamera
            // makes, and no OnClick follows the release.
            if (go == null || go.GetComponent<Collider>() == null || !go.GetComponent<Collider>().enabled) { return false; }
            Send(go, "OnPress", true);
            Send(go, "OnPress", false);
            return true;
        }

        /// <summary>OnApplicationPause to every script.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (GameObject go in Live) { Send(go, "OnApplicationPause", paused); }
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.routine = routine;
            Advance(co);
            if (!co.done) { _coroutines.Add(co); }
            return co;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in _coroutines) { if (co.owner == owner) { co.done = true; } }
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                co.done = true;
                return;
            }
            co.waitingOn = co.routine.Current;
            WaitForSeconds wait = co.waitingOn as WaitForSeconds;
            co.resumeAt = wait != null ? time + wait.seconds - 1e-6 : frameCount;
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.waitingOn;
            if (y is WaitForEndOfFrame) { return endOfFrame; }
            if (endOfFrame) { return false; }
            if (y is WaitForSeconds) { return time >= co.resumeAt; }
            AsyncOperation op = y as AsyncOperation;
            if (op != null) { return op.isDone; }
            Coroutine other = y as Coroutine;
            if (other != null) { return other.done; }
            return frameCount > co.resumeAt;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co.done) { continue; }
                if (!co.owner || !co.owner.gameObject) { co.done = true; continue; }
                if (Ready(co, endOfFrame)) { Advance(co); }
            }
            _coroutines.RemoveAll(c => c.done);
        }

        // ---- The frame ----

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (Component c in LiveComponents(typeof(MonoBehaviour))) { all.Add((MonoBehaviour)c); }
            return all;
        }

        static bool Alive(MonoBehaviour mb) { return !mb.destroyed && !mb.gameObject.destroyed; }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            frameCount++;
            time += FrameTime;
            Time.deltaTime = FrameTime;
            Input.NextFrame();

            foreach (KeyValuePair<string, AsyncOperation> load in _loads.ToArray())
            {
                _loads.Remove(load);
                LoadScene(load.Key);
                load.Value.isDone = true;
            }

            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (!mb.started && mb.enabled && Alive(mb))
                {
                    mb.started = true;
                    Invoke(mb, "Start");
                }
            }

            // Physics runs once a frame, before Update, and no FixedUpdate is sent; Unity steps
            // physics on a fixed timestep, possibly several times a frame.
            Physics.Step();

            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started && mb.enabled && Alive(mb)) { Invoke(mb, "Update"); }
            }
            RunCoroutines(false);
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started && mb.enabled && Alive(mb)) { Invoke(mb, "LateUpdate"); }
            }
            RunCoroutines(true);

            foreach (Component c in LiveComponents(typeof(AudioSource))) { ((AudioSource)c).Advance(FrameTime); }

            foreach (Object o in _doomed.ToArray()) { DestroyNow(o); }
            _doomed.Clear();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) { Step(); }
        }

        // ---- Physics ----

        static class Physics
        {
            public static void Step()
            {
                List<Collider> colliders = new List<Collider>();
                foreach (Component c in LiveComponents(typeof(Collider)))
                {
                    if (((Collider)c).enabled) { colliders.Add((Collider)c); }
                }

                HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
                List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
                List<Vector3> points = new List<Vector3>();
                for (int i = 0; i < colliders.Count; i++)
                {
                    for (int j = i + 1; j < colliders.Count; j++)
                    {
                        Collider a = colliders[i], b = colliders[j];
                        // Only colliders on the same layer meet, whereas Unity's default collision
                        // matrix lets every pair of layers collide.
                        if (a.gameObject == b.gameObject || a.gameObject.layer != b.gameObject.layer) { continue; }
                        if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) { continue; }
                        Vector3 point;
                        // An overlap only raises messages and pushes nothing apart, whereas
                        // Unity's physics resolves colliding bodies.
                        if (!Collider.Overlap(a, b, out point)) { continue; }
                        KeyValuePair<Collider, Collider> key = Key(a, b);
                        now.Add(key);
                        if (!_contacts.Contains(key))
                        {
                            entered.Add(key);
                            points.Add(point);
                        }
                    }
                }

                // As in the engine, a collider that is destroyed or disabled while inside a
                // trigger gets no OnTriggerExit.
                foreach (KeyValuePair<Collider, Collider> old in _contacts)
                {
                    // Only trigger pairs get an exit message; no OnCollisionExit, OnTriggerStay or
                    // OnCollisionStay is ever sent, though Unity sends all three.
                    if (now.Contains(old) || !old.Key.isTrigger && !old.Value.isTrigger) { continue; }
                    if (!old.Key.enabled || !old.Value.enabled || !old.Key || !old.Value) { continue; }
                    Send(old.Key.gameObject, "OnTriggerExit", old.Value);
                    Send(old.Value.gameObject, "OnTriggerExit", old.Key);
                }
                _contacts = now;

                for (int i = 0; i < entered.Count; i++)
                {
                    Collider a = entered[i].Key, b = entered[i].Value;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        if (b) { Send(b.gameObject, "OnTriggerEnter", a); }
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b, points[i]));
                        if (b) { Send(b.gameObject, "OnCollisionEnter", new Collision(a, points[i])); }
                    }
                }
            }

            static KeyValuePair<Collider, Collider> Key(Collider a, Collider b)
            {
                return a.GetHashCode() <= b.GetHashCode() ? new KeyValuePair<Collider, Collider>(a, b) : new KeyValuePair<Collider, Collider>(b, a);
            }
        }
    }
}
