// Stand-in for UnityEngine.GameObject: components, tags, layers, active state that fires OnEnable/OnDisable down the hierarchy, messages, Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal static int s_suspend;     // >0 while a hierarchy is being built (Instantiate, prefab load): no Awake/OnEnable yet
        internal static bool s_makingAsset; // objects built now are assets (prefabs), outside the scene and its loop
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true, m_isAsset, m_dontDestroyOnLoad;
        internal int m_layer;
        internal string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_isAsset = s_makingAsset;
            m_transform = new Transform();
            Attach(m_transform);
            if (!m_isAsset) EngineLoop.Register(this);
        }
        public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }

        public GameObject gameObject => this;
        public Transform transform => m_transform;
        /// <summary>
        /// Any int is stored here, unlike Unity, which logs an error and keeps the old layer when
        /// the value is outside 0 to 31.
        /// </summary>
        public int layer { get => m_layer; set => m_layer = value; }
        /// <summary>
        /// In this stub any string is accepted and null becomes "Untagged", unlike Unity, which
        /// throws when the tag is not defined in the project's tag list.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public bool isStatic { get; set; }
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy { get { for (var t = m_transform; t != null; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false; return true; } }
        public void SetActiveRecursively(bool state) { foreach (var t in m_transform.m_children.ToArray()) t.gameObject.SetActiveRecursively(state); SetActive(state); }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool before = activeInHierarchy;
            m_activeSelf = value;
            bool after = activeInHierarchy;
            if (before != after) ActivateTree(this, after);
        }

        // Runs Awake/OnEnable (or OnDisable) on every object below 'go' that changes its activeInHierarchy.
        internal static void ActivateTree(GameObject go, bool on)
        {
            if (go.m_isAsset || s_suspend > 0) return;
            var list = new List<GameObject> { go };
            foreach (var t in go.m_transform.m_children.ToArray()) Collect(t.gameObject, list);
            foreach (var g in list)
                foreach (var c in g.m_components.ToArray())
                    if (c is MonoBehaviour mb && Alive(mb)) { if (on) mb.Activate(); else mb.Deactivate(); }
        }
        static void Collect(GameObject go, List<GameObject> list)
        {
            if (!go.m_activeSelf) return;
            list.Add(go);
            foreach (var t in go.m_transform.m_children.ToArray()) Collect(t.gameObject, list);
        }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is Transform tr) tr.m_gameObject = this;
        }

        // ---- components ----
        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) { Debug.LogError("AddComponent: invalid type " + type); return null; }
            if (type == typeof(Transform)) return m_transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && !m_isAsset && s_suspend == 0 && activeInHierarchy) mb.Activate();
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string className) => AddComponent(EngineLoop.FindType(className));

        public Component GetComponent(Type type) { foreach (var c in m_components) if (Alive(c) && type.IsInstanceOfType(c)) return c; return null; }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type) { var t = EngineLoop.FindType(type); return t == null ? null : GetComponent(t); }
        public Component[] GetComponents(Type type) => GetComponentsList<Component>(type).ToArray();
        public T[] GetComponents<T>() => GetComponentsList<T>(typeof(T)).ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponentsList<T>(typeof(T))); }
        List<T> GetComponentsList<T>(Type type) { var l = new List<T>(); foreach (var c in m_components) if (Alive(c) && type.IsInstanceOfType(c)) l.Add((T)(object)c); return l; }

        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var c = GetComponent(type); if (c != null) return c;
            foreach (var t in m_transform.m_children) { c = t.gameObject.GetComponentInChildren(type, includeInactive); if (c != null) return c; }
            return null;
        }
        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { var l = new List<Component>(); CollectChildren(type, includeInactive, l); return l.ToArray(); }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear(); var l = new List<Component>(); CollectChildren(typeof(T), includeInactive, l);
            foreach (var c in l) results.Add((T)(object)c);
        }
        void CollectChildren(Type type, bool includeInactive, List<Component> l)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_components) if (Alive(c) && type.IsInstanceOfType(c)) l.Add(c);
            foreach (var t in m_transform.m_children) t.gameObject.CollectChildren(type, includeInactive, l);
        }
        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);
        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent(type); if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T), false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false) { var l = new List<Component>(); CollectParents(type, includeInactive, l); return l.ToArray(); }
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive) { var l = new List<Component>(); CollectParents(typeof(T), includeInactive, l); return l.ConvertAll(c => (T)(object)c).ToArray(); }
        void CollectParents(Type type, bool includeInactive, List<Component> l)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.m_components) if (Alive(c) && type.IsInstanceOfType(c)) l.Add(c);
            }
        }

        // ---- messages ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (var t = m_transform; t != null; t = t.m_parent) any |= t.gameObject.Deliver(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Broadcast(string methodName, object p)
        {
            bool any = Deliver(methodName, p);
            foreach (var t in m_transform.m_children.ToArray()) any |= t.gameObject.Broadcast(methodName, p);
            return any;
        }
        internal bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (var c in m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !Alive(mb)) continue;
                var m = EngineLoop.FindMessage(mb.GetType(), methodName, value);
                if (m == null) continue;
                any = true;
                var ps = m.GetParameters();
                EngineLoop.Call(mb, m, ps.Length == 0 ? null : new[] { value });
            }
            return any;
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            var path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            foreach (var go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (slash < 0) { if (go.name == path && (!rooted || go.transform.m_parent == null)) return go; continue; }
                if (go.name != path.Substring(0, slash) || (rooted && go.transform.m_parent != null)) continue;
                var t = go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            var all = new List<GameObject>();
            void Gather(GameObject g) { all.Add(g); foreach (var t in g.m_transform.m_children) Gather(t.gameObject); }
            Gather(this);
            foreach (var g in all) foreach (var c in g.m_components.ToArray()) if (c is MonoBehaviour mb && Alive(mb)) mb.Deactivate();
            foreach (var g in all) foreach (var c in g.m_components.ToArray()) if (c is MonoBehaviour mb && Alive(mb)) mb.CallOnDestroy();
            m_transform.SetParentRaw(null);
            foreach (var g in all)
            {
                foreach (var c in g.m_components) c.m_destroyed = true;
                g.m_destroyed = true;
                EngineLoop.Unregister(g);
            }
        }
    }
}
