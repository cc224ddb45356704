// The engine stand-in's loop (Unity itself is not available here): the host registers scene builders
// and calls Frame once a frame; it runs Start, Update, Invoke, coroutines, LateUpdate, end-of-frame
// destruction and scene loads, wakes components (filling the inspector fields of placeholders) and
// clones object trees for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Behaviour> toStart = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly object NextFrame = new object();
        static string sceneToLoad;

        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Folder the program writes to (PlayerPrefs, persistent data); set by the host.</summary>
        public static string DataFolder = "data";

        /// <summary>Folder that holds the shipped Resources/ files (text assets); set by the host.</summary>
        public static string RootFolder = ".";

        public static string LoadedScene { get; private set; } = "";

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Makes (or finds) a placeholder object at a path of names, for a scene builder.</summary>
        public static GameObject Root(string path)
        {
            string[] parts = path.Split('/');
            GameObject go = roots.Find(r => r.name == parts[0] && !r.destroyed);
            if (go == null)
            {
                go = new GameObject(parts[0], true, true);
                go.placeholder = true;
            }
            return parts.Length == 1 ? go : go.transform.Find(path.Substring(parts[0].Length + 1)).gameObject;
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float delta)
        {
            Time.frameCount++;
            // The given length is used as it is. Unity scales deltaTime by Time.timeScale and caps
            // it at Time.maximumDeltaTime.
            Time.deltaTime = delta;
            Time.time += delta;
            foreach (Behaviour b in toStart.ToArray())
            {
                if (b.destroyed) { toStart.Remove(b); continue; }
                if (!b.enabledFlag || !b.gameObject.live) continue;
                toStart.Remove(b);
                b.started = true;
                object r = Call(b, "Start", null);
                if (r is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e, "Start");
            }
            Each("Update");
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time < inv.at || !inv.owner.gameObject.activeInHierarchy) continue;
                if (inv.rate < 0) invokes.Remove(inv); else inv.at += Math.Max(inv.rate, 0.0001f);
                Call(inv.owner, inv.method, null);
            }
            RunCoroutines(false);
            Each("LateUpdate");
            RunCoroutines(true);
            foreach (var d in toDestroy.ToArray())
                if (Time.time >= d.Value) { toDestroy.Remove(d); DestroyNow(d.Key); }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in roots.ToArray())
                    if (!go.keptOnLoad) DestroyNow(go);
                LoadedScene = name;
                if (scenes.TryGetValue(name, out Action build)) build();
                else Debug.LogError("Scene '" + name + "' couldn't be loaded: the host registered no builder for it");
            }
        }

        /// <summary>Destroys every object and forgets all state, for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); toStart.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
            Resources.cache.Clear();
            sceneToLoad = null;
            Errors.Clear();
        }

        internal static void LoadScene(string name) { sceneToLoad = name; }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.started && b.enabledFlag && b.gameObject.live) Call(b, message, null);
        }

        /// <summary>
        /// A click on an object: pointer down, NGUI OnPress(true), pointer up, OnPress(false), pointer
        /// click (Button, Toggle), NGUI OnClick; each step only while the object is still active. The
        /// NGUI messages skip an object whose collider is disabled, and one the UGUI event system
        /// handles; Input sees the press next frame.
        /// </summary>
        public static void Click(GameObject go)
        {
            var data = new EventSystems.PointerEventData { pointerPress = go, selectedObject = go };
            bool ngui = go && go.FindComponent(typeof(EventSystems.IEventSystemHandler)) == null && !(go.FindComponent(typeof(Collider)) is Collider col && !col.enabled);
            if (go) Input.Press(go);
            var steps = new Action[]
            {
                () => EventSystems.ExecuteEvents.ExecuteHierarchy(go, data, EventSystems.ExecuteEvents.pointerDownHandler),
                () => { if (ngui) go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); },
                () => EventSystems.ExecuteEvents.ExecuteHierarchy(go, data, EventSystems.ExecuteEvents.pointerUpHandler),
                () => { if (ngui) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); },
                () => EventSystems.ExecuteEvents.ExecuteHierarchy(go, data, EventSystems.ExecuteEvents.pointerClickHandler),
                () => { if (ngui) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver); },
            };
            foreach (Action step in steps)
                if (go && go.activeInHierarchy) step();
        }

        // ---- the scene tree

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static int RootIndex(GameObject go) { return roots.IndexOf(go); }

        internal static bool InScene(GameObject go) { return roots.Contains(go.transform.root.gameObject); }

        /// <summary>Every object of the loaded scene, depth first in sibling order.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.destroyed) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        // ---- life cycle

        /// <summary>Brings the objects under go in line with their active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Sync(GameObject go)
        {
            if (go.destroyed) return;
            bool now = go.activeInHierarchy && InScene(go);
            if (now != go.live)
            {
                go.live = now;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is Behaviour b) || b.destroyed) continue;
                    if (now) Wake(b);
                    else if (b.awoken && b.enabledFlag) Disable(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        /// <summary>Awake (after filling a placeholder's inspector fields) and OnEnable of a component on a live object.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || !c.gameObject.live || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour mb) behaviours.Add(mb);
                if (b.gameObject.IsPlaceholder) FillFields(b);
                Call(b, "Awake", null);
            }
            if (b.enabledFlag && !b.destroyed && b.gameObject.live) Enable(b);
        }

        static void Enable(Behaviour b)
        {
            if (!b.started && !toStart.Contains(b)) toStart.Add(b);
            Call(b, "OnEnable", null);
        }

        static void Disable(Behaviour b)
        {
            if (b is MonoBehaviour mb) StopCoroutines(mb, c => true);
            Call(b, "OnDisable", null);
        }

        internal static void EnableChanged(Behaviour b)
        {
            if (b.enabledFlag) Enable(b); else Call(b, "OnDisable", null);
        }

        /// <summary>
        /// Fills the still-null public and [SerializeField] fields of a game script on a placeholder:
        /// a singleton game script (one with a static field of its own type) with the live one in the
        /// scene, anything else with a blank child named after the field carrying that component;
        /// arrays and lists with empty ones.
        /// </summary>
        static void FillFields(Behaviour b)
        {
            for (Type t = b.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(b) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (ft == typeof(GameObject)) value = b.transform.Find(f.Name).gameObject;
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        if (ft.Assembly != typeof(Engine).Assembly && Array.Exists(ft.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), s => s.FieldType == ft))
                            value = Object.FindObjectOfType(ft);
                        if (value == null) value = b.transform.Find(f.Name).GetComponent(ft);
                    }
                    if (value != null) f.SetValue(b, value);
                }
        }

        /// <summary>What Unity serializes: public or [SerializeField] fields of a serializable type.</summary>
        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !SerializableType(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static bool SerializableType(Type t)
        {
            if (t.IsArray) return SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && (typeof(IEnumerable).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))) return false;
            // Any struct passes this test. Unity serializes a custom struct only when it is marked
            // [Serializable]. Unity also skips arrays of arrays and lists of lists, which the
            // recursion above accepts.
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
        }

        // ---- calling scripts by name

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
            methods[key] = found;
            return found;
        }

        static object Call(Component target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            return Invoke(target, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        static object Invoke(Component target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (ArgumentException e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls a message on a script if it has a method of that name; false when it has none.</summary>
        internal static bool CallMessage(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
                args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            Invoke(b, m, args);
            return true;
        }

        // ---- coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, root = routine, methodName = method, waitingFor = null };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c, false);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)owner && which(c)) { c.done = true; coroutines.Remove(c); }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray()) Step(c, endOfFrame);
        }

        static void Step(Coroutine c, bool endOfFrame)
        {
            while (!c.done)
            {
                object w = c.waitingFor;
                if (w == NextFrame && c.yieldFrame == Time.frameCount) return;
                if (w is WaitForSeconds && Time.time < c.resumeAt) return;
                if (w is WaitForEndOfFrame && (!endOfFrame || (c.yieldedAtEnd && c.yieldFrame == Time.frameCount))) return;
                if (w is Coroutine other && !other.done) return;
                c.waitingFor = null;
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.yieldFrame = Time.frameCount;
                c.yieldedAtEnd = endOfFrame;
                if (y is WaitForSeconds ws) c.resumeAt = Time.time + ws.seconds;
                c.waitingFor = y is WaitForSeconds || y is WaitForEndOfFrame || y is Coroutine ? y : NextFrame;
                return;
            }
        }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at, rate;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }

        // ---- destruction

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // Destroying a Transform destroys its whole GameObject tree here. Unity refuses to
            // destroy a Transform and logs an error telling the caller to destroy the game object
            // instead.
            if (obj is GameObject go) DestroyTree(go, true);
            else if (obj is Transform tr) DestroyTree(tr.gameObject, true);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go, bool detach)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject, false);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            go.live = false;
            if (!detach) return;
            Transform p = go.transform.parentTransform;
            if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b && b.awoken)
            {
                if (b.enabledFlag && b.gameObject.live) Disable(b);
                Call(b, "OnDestroy", null);
                if (b is MonoBehaviour mb)
                {
                    behaviours.Remove(mb);
                    StopCoroutines(mb, x => true);
                    CancelInvokes(mb, null);
                }
            }
            c.destroyed = true;
        }

        // ---- Instantiate

        internal static Object Clone(Object original, Transform parent, Action<GameObject> place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, original.GetType(), null, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            GameObject clone = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, from.GetType(), map, from.GetType().Assembly == typeof(Engine).Assembly);
            clone.name = source.name + "(Clone)";
            clone.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(clone.transform); else roots.Add(clone);
            if (place != null) place(clone);
            Sync(clone);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false, source.transform is RectTransform)
            {
                activeSelfFlag = source.activeSelfFlag, placeholder = source.placeholder, tag = source.tag, layer = source.layer
            };
            map[source] = go;
            CopyFields(source.transform, go.transform, source.transform.GetType(), null, true);
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = null;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>
        /// Copies the state of one object to its clone: for the stand-ins' own types every field, for
        /// game scripts the serialized ones, as Unity does. References into the cloned tree point at the
        /// clone; events and delegates stay the clone's own.
        /// </summary>
        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, bool all)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Behaviour) && f.Name != nameof(Behaviour.enabledFlag)) continue;
                    if (!(all || Serialized(f)) || f.IsInitOnly && !f.FieldType.IsValueType) continue;
                    // Skipped UnityEvent fields keep whatever the clone's own constructor gave
                    // them. Unity's Instantiate copies an event's serialized persistent listeners,
                    // though not the listeners added at run time.
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null || map == null) return value;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a && !(value is byte[]))
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Other values, including instances of [Serializable] classes, are shared by reference
            // between the original and the clone. Byte arrays are also shared, since the array
            // branch above excludes them. Unity's Instantiate gives the clone its own copies of
            // such serialized data.
            return value;
        }
    }
}
