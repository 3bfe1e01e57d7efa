// Stand-in for UnityEngine.Object: identity, "destroyed equals null", Destroy at end of frame, Instantiate (hierarchy copy with references remapped), Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates UnityEngine.Object on a managed flag. A destroyed object equals null and converts
    /// to false. Destroy is queued in EngineLoop, while DestroyImmediate marks the object at once.
    /// The find methods walk only active scene objects. Instantiate copies a hierarchy while
    /// GameObject.s_suspend is raised and records each original against its copy. It then copies
    /// serialized fields with references remapped through that record, places the root transform,
    /// and only then activates the new tree.
    /// </summary>
    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        readonly int m_id = ++s_nextId;
        string m_name = "";
        internal bool m_destroyed;
        internal bool m_destroyPending;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_name;
        internal virtual void SetName(string v) { m_name = v ?? ""; }
        public HideFlags hideFlags { get; set; }
        public override int GetHashCode() => m_id;
        public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

        internal static bool Alive(Object o) => !(o is null) && !o.m_destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && !Alive(this));

        // ---- destruction ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }
        public static void DestroyObject(Object obj) => Destroy(obj, 0f);
        public static void DestroyObject(Object obj, float t) => Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// allowDestroyingAssets is ignored here, so assets are destroyed as well, whereas Unity
        /// refuses to destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (Alive(obj)) obj.DestroyNow(); }
        internal virtual void DestroyNow() { m_destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        // ---- finding ----
        public static Object FindObjectOfType(Type type) { foreach (var o in FindAll(type)) return o; return null; }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type) => new List<Object>(FindAll(type)).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object { var l = new List<T>(); foreach (var o in FindAll(typeof(T))) l.Add((T)o); return l.ToArray(); }
        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { yield return go; continue; }
                foreach (var c in go.m_components)
                    if (Alive(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- instantiation ----
        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, false, (position, rotation));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, (position, rotation));
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, (position, rotation));
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);

        static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? place)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root;
            GameObject.s_suspend++;
            try
            {
                root = CloneTree(srcGo, map);
                root.name = srcGo.name + "(Clone)";
                foreach (var kv in map)
                    if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
                var t = root.transform;
                if (place.HasValue)
                {
                    if (parent != null) t.SetParentRaw(parent);
                    t.position = place.Value.pos; t.rotation = place.Value.rot;
                }
                else if (parent != null)
                {
                    var lp = t.localPosition; var lr = t.localRotation; var ls = t.localScale;
                    if (worldStays) { var p = t.position; var r = t.rotation; t.SetParentRaw(parent); t.position = p; t.rotation = r; }
                    else { t.SetParentRaw(parent); t.localPosition = lp; t.localRotation = lr; t.localScale = ls; }
                }
            }
            finally { GameObject.s_suspend--; }
            if (!root.m_isAsset && root.activeInHierarchy) GameObject.ActivateTree(root, true);
            return map[original];
        }

        internal virtual Object CloneAsset()
        {
            // MemberwiseClone carries every field over and leaves arrays, lists and class
            // instances shared with the original. Unity's Instantiate copies only serialized
            // fields and gives the copy its own collections.
            var c = (Object)MemberwiseClone();
            typeof(Object).GetField("m_id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, ++s_nextId);
            return c;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst.m_activeSelf = src.m_activeSelf; dst.m_layer = src.m_layer; dst.m_tag = src.m_tag; dst.isStatic = src.isStatic;
            map[src] = dst; map[src.transform] = dst.transform;
            var st = src.transform; var dt = dst.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            foreach (var c in src.m_components)
            {
                if (c is Transform || !Alive(c)) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(nc);
                if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            foreach (var child in st.m_children.ToArray())
                CloneTree(child.gameObject, map).transform.SetParentRaw(dt);
            return dst;
        }

        // Copies what Unity would serialize: public or [SerializeField] fields (plus backing fields of public auto-properties),
        // all fields of the engine's own components. References into the copied hierarchy point to the copies.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engine = src.GetType().Assembly == typeof(Object).Assembly;
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!engine && !IsSerialized(f)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
            {
                // Backing fields of public auto-properties with a public setter are treated as
                // serialized here. Unity serializes such a field only when it carries [field:
                // SerializeField], so it would leave these values at their initial state in the
                // copy.
                if (!f.Name.StartsWith("<")) return false;
                var p = f.DeclaringType.GetProperty(f.Name.Substring(1, f.Name.IndexOf('>') - 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (p == null || p.SetMethod == null || !p.SetMethod.IsPublic) return false;
            }
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            // Every struct counts as serializable here and is copied whole. Unity serializes only
            // [Serializable] structs and its own value types, and leaves other structs at their
            // default.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            return IsUserSerializable(t);
        }

        // A [Serializable] class of the game or a library (not a .NET collection or delegate) is copied field by field.
        static bool IsUserSerializable(Type t) => t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0
            && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (depth > 7) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v; var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in src) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            if (IsUserSerializable(t))
            {
                // A fresh object (its own initial values), then the serialized fields copied over, as Unity deserializes it.
                bool fresh = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
                var c = fresh ? Activator.CreateInstance(t, true) : s_memberwise.Invoke(v, null);
                for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && IsSerialized(f))
                            f.SetValue(c, CopyValue(f.GetValue(v), map, depth + 1));
                return c;
            }
            return v;
        }
    }
}
