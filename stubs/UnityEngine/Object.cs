// Stand-in for the Unity engine (not the engine): the object model that src/ calls, written from its callers.
// The host drives it through EngineHost.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) EngineHost.destroyQueue.Add(obj); }

        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            EngineHost.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform t) transform.ReplaceWith(t);
            else components.Add(c);
            EngineHost.FillDefaults(c, 0);
            if (activeInHierarchy && !EngineHost.loading) EngineHost.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        /// <summary>
        /// Inactive objects on the way up are searched too in this stub, while Unity's
        /// GetComponentInParent without includeInactive returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, list);
        }

        /// <summary>Only active objects are found, as in Unity.</summary>
        public static GameObject Find(string name)
        {
            // The name is matched whole in this stub, while Unity's Find reads a name containing
            // '/' as a path through the hierarchy.
            return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Calls the named method, private ones too, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToArray()) EngineHost.Send(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken, enableCalled, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy && !EngineHost.loading) EngineHost.SetEnabled(this, value);
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public void StartCoroutine(System.Collections.IEnumerator routine) { EngineHost.StartRoutine(this, routine); }

        public void StopAllCoroutines() { EngineHost.routines.RemoveAll(r => r.owner == this); }
    }

    public class ScriptableObject : Object { }
}
