// Part of the stand-in for the Unity engine: GameObject, its components, activation and the scene's object list.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;          // a loaded prefab: never awake, never found
        internal bool dontDestroy;
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            components = components ?? Type.EmptyTypes;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            AttachComponent(rect ? new RectTransform() : new Transform());
            foreach (Type t in components)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in all.ToArray())
                if (!go.destroyed && !go.IsAsset) yield return go;
        }

        internal bool IsAsset { get { Transform p = transform; while (p.parent != null) p = p.parent; return p.gameObject.asset; } }

        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, while Unity allows only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here, while in Unity, setting a tag that is not defined in the
        /// Tag Manager throws.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// This is always the active scene here. In Unity it is the scene the object belongs to,
        /// which can differ when several scenes are loaded.
        /// </summary>
        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = transform.parent;
                return p == null ? !asset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (was != now) EngineLoop.HierarchyActiveChanged(this, now);
        }

        internal void SetActiveSilently(bool value) { active = value; }

        // ---- components ----
        internal void AttachComponent(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                Transform old = transform;
                if (old != null)
                {
                    t.TakeOver(old);
                    components[components.IndexOf(old)] = t;
                    old.destroyed = true;
                }
                else components.Insert(0, t);
                transform = t;
            }
            else components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            if (componentType == typeof(RectTransform) && transform is RectTransform) return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            Component c = ComponentFactory.Create(componentType);
            AttachComponent(c);
            EngineLoop.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return ToArray<T>(Collect(typeof(T), false, true, false)); }
        public Component[] GetComponents(Type type) { return Collect(type, false, true, false).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (Component c in Collect(typeof(T), false, true, false)) results.Add((T)(object)c); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> found = Collect(type, true, includeInactive, true);
            return found.Count > 0 ? found[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ToArray<T>(Collect(typeof(T), true, includeInactive, false)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Collect(type, true, includeInactive, false).ToArray(); }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        internal List<Component> Collect(Type type, bool children, bool includeInactive, bool firstOnly)
        {
            var found = new List<Component>();
            CollectInto(found, type, children, includeInactive, firstOnly);
            return found;
        }
        void CollectInto(List<Component> found, Type type, bool children, bool includeInactive, bool firstOnly)
        {
            if (children && !includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) { found.Add(c); if (firstOnly) return; }
            if (!children) return;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.CollectInto(found, type, true, includeInactive, firstOnly);
                if (firstOnly && found.Count > 0) return;
            }
        }
        static T[] ToArray<T>(List<Component> list) { var a = new T[list.Count]; for (int i = 0; i < a.Length; i++) a[i] = (T)(object)list[i]; return a; }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) received |= Messages.SendWithArgument(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- find ----
        // A path "A/B/C" walks active children by name; without a leading '/' the first name may be at any depth.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in SceneObjects())
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (rootOnly && go.transform.parent != null) continue;
                Transform t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.FindActiveChild(parts[i]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        internal override void DestroyNow() { EngineLoop.DestroyGameObject(this); }
    }
}
