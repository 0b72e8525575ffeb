// Stand-in for the Unity engine (not the engine): the host side that Unity's player loop would be. A program or a test
// steps frames with Step, registers scene builders with AddScene, and resets everything with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal sealed class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waiting;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<KeyValuePair<int, AsyncOperation>> pendingLoads = new List<KeyValuePair<int, AsyncOperation>>();
        internal static bool loading;
        static double fixedAccumulator;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Registers a scene: SceneManager loads it by this name or by its index in the order of registration.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Runs frames: starts, the fixed steps due, Update, invokes and coroutines, LateUpdate, then the destroys.</summary>
        public static void Step(int frames = 1, float deltaTime = 0.02f)
        {
            for (int f = 0; f < frames; f++)
            {
                Time.Advance(deltaTime);
                foreach (var load in pendingLoads.ToArray())
                {
                    pendingLoads.Remove(load);
                    SceneManagement.SceneManager.Load(load.Key);
                    load.Value.isDone = true;
                }
                StartPending();
                fixedAccumulator += Time.deltaTime;
                while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    Each("FixedUpdate");
                    Time.inFixedStep = false;
                }
                Each("Update");
                RunInvokes();
                RunRoutines();
                Each("LateUpdate");
                foreach (var obj in destroyQueue.ToArray()) DestroyNow(obj);
                destroyQueue.Clear();
            }
        }

        /// <summary>Destroys every object and forgets the engine's state, for a fresh start within one process.</summary>
        public static void Reset()
        {
            loading = false;
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear(); scenes.Clear(); pendingLoads.Clear();
            fixedAccumulator = 0;
            Time.Reset();
            PlayerPrefs.Forget();
            Analytics.Analytics.sent.Clear();
            SceneManagement.SceneManager.Forget();
        }

        /// <summary>Sends a message to every awake MonoBehaviour on an active object (OnApplicationPause, OnApplicationFocus, ...).</summary>
        public static void SendAll(string methodName, object value = null)
        {
            foreach (var mb in Behaviours().Where(b => b.awoken).ToArray()) Send(mb, methodName, value);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static void StartPending()
        {
            foreach (var mb in Behaviours().Where(b => b.enabled && b.awoken && !b.started).ToArray())
            {
                if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
                mb.started = true;
                Send(mb, "Start");
            }
        }

        static void Each(string message)
        {
            StartPending();
            foreach (var mb in Behaviours().Where(b => b.enabled && b.started).ToArray())
            {
                if (!mb.destroyed && mb.isActiveAndEnabled) Send(mb, message);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message by name, the most derived first; an exception is logged, as the engine does.</summary>
        internal static void Send(MonoBehaviour target, string name, object value = null)
        {
            var method = Find(target.GetType(), name);
            if (method == null) return;
            try
            {
                // Any return value is dropped, so a message method written as an iterator, such as
                // IEnumerator Start, never runs its body in this stub; Unity runs an IEnumerator
                // Start as a coroutine.
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        #region Lifecycle

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour mb) || mb.enableCalled == value) return;
            mb.enableCalled = value;
            Send(mb, value ? "OnEnable" : "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || loading) return;
            if (now) Activate(go);
            else Deactivate(go);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Wake(c);
            foreach (var child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go, bool root = true)
        {
            if (!root && !go.activeSelf) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                routines.RemoveAll(r => r.owner == mb);
                if (mb.enableCalled) SetEnabled(mb, false);
            }
            foreach (var child in go.transform.children.ToArray()) Deactivate(child.gameObject, false);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c, wasActive);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enableCalled) SetEnabled(mb, false);
                if (mb.awoken) Send(mb, "OnDestroy");
                invokes.RemoveAll(i => i.owner == mb);
                routines.RemoveAll(r => r.owner == mb);
            }
            c.destroyed = true;
        }

        /// <summary>Runs a scene's builder: components made inside wake after it returns, as a loaded scene's do.</summary>
        internal static void Build(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Activate(go);
        }

        #endregion

        #region Invoke and coroutines

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || i.due > Time.now + 1e-6) continue;
                if (i.repeat > 0) i.due += i.repeat;
                else invokes.Remove(i);
                Send(i.owner, i.method);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return;
            }
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.waiting = top.Current;
                r.frame = Time.frameCount;
                return;
            }
            routines.Remove(r);
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r) || r.frame == Time.frameCount) continue;
                // Any yielded value that is neither an IEnumerator nor a CustomYieldInstruction
                // resumes the routine on the next frame's pass here, whatever it is; Unity resumes
                // after WaitForFixedUpdate or WaitForEndOfFrame at those points in the frame.
                if (!(r.waiting is CustomYieldInstruction c) || !c.keepWaiting) Advance(r);
            }
        }

        #endregion

        #region Serialized fields

        static bool IsSerialized(FieldInfo f)
        {
            return !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
            }
        }

        /// <summary>A class that Unity's serializer keeps by value: [Serializable], not the framework's, not an engine object.</summary>
        static bool IsValueClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>Gives null serialized fields the values Unity's serializer would: "", empty arrays and lists, new instances.</summary>
        internal static void FillDefaults(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                var value = f.GetValue(target);
                var t = f.FieldType;
                if (value == null)
                {
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                    else if (IsValueClass(t)) value = Activator.CreateInstance(t);
                    else continue;
                    f.SetValue(target, value);
                }
                if (IsValueClass(value.GetType())) FillDefaults(value, depth + 1);
            }
        }

        #endregion

        #region Instantiate

        internal static Object Clone(Object original)
        {
            var go = original as GameObject ?? (original as Component)?.gameObject;
            // Only a GameObject or a Component can be cloned in this stub; Unity's Instantiate
            // also copies other engine objects, such as a ScriptableObject.
            if (go == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name);
            var map = new Dictionary<Object, Object>();
            var copy = CloneObject(go, map);
            copy.name = go.name + "(Clone)";
            foreach (var pair in map.ToArray())
            {
                if (!(pair.Key is Component from)) continue;
                var to = (Component)pair.Value;
                foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, CloneValue(f.GetValue(from), map, 0));
                if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
            }
            if (!loading) Activate(copy);
            return map[original];
        }

        static GameObject CloneObject(GameObject from, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name) { active = from.active, tag = from.tag };
            if (from.transform is RectTransform) to.transform.ReplaceWith(new RectTransform { gameObject = to });
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            to.transform.localScale = from.transform.localScale;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (var c in from.components.Skip(1))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = to;
                to.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in from.transform.children)
            {
                var copy = CloneObject(child.gameObject, map);
                copy.transform.SetParent(to.transform, false);
            }
            return to;
        }

        static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 7) return value;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            var t = value.GetType();
            if (value is Array array)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)value) list.Add(CloneValue(item, map, depth + 1));
                return list;
            }
            if (IsValueClass(t))
            {
                var copy = Activator.CreateInstance(t);
                foreach (var f in SerializedFields(t)) f.SetValue(copy, CloneValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // Any other reference type, such as a Dictionary in a public field, is returned as it
            // is, so the clone shares the original's instance. Unity does not serialize such
            // types, so its clone keeps the value its own initializer gave.
            return value;
        }

        #endregion
    }
}
