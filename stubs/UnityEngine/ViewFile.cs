// Stand-in for Unity's prefab assets: reads a view file (<path>.prefab, plain text) into a GameObject hierarchy.
//
// Format, one object a line, children indented deeper than their parent (two spaces a level); '#' starts a comment line:
//   Name [inactive] [tag=T] [layer=L] [pos=(x,y,z)] [rot=(x,y,z)] [scale=(x,y,z)] : Component field=value field=value, OtherComponent
// - Components are found by type name (short or full) in all loaded assemblies; "Transform" names the object's own transform.
// - Fields and properties (any access) are set from text. Values: numbers, true/false, enum names (A|B for flags),
//   "quoted text" (\" \\ \n escapes) or a bare word, (x,y[,z[,w]]) for Vector2/3/4, Color, Rect and Quaternion
//   (three numbers are Euler angles), #RRGGBB[AA] for colours, [a, b, c] for arrays and lists, null,
//   @Path/To/Child for an object of this view (the GameObject, or its component of the field's type; "@" alone is the root),
//   @Path/To/Child:Method for a callback to that method of a component of the object (a class made from (component, name)),
//   res:Path for Resources.Load(Path, field type).
// - A dotted name (outer.Field=value) sets a field of a serialized plain-class field, making its instance as Unity does.
// - Commas separate components, spaces separate fields; commas and spaces inside quotes, () or [] do not.
// A ScriptableObject asset (<path>.asset) is one "field=value" a line, same values (no @ references).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class ViewFile
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static GameObject Read(string file, string rootName)
        {
            var lines = File.ReadAllLines(file, Encoding.UTF8);
            var stack = new List<(int indent, GameObject go)>();
            GameObject root = null;
            var deferred = new List<Action>();
            GameObject.s_makingAsset = true;
            try
            {
                for (int n = 0; n < lines.Length; n++)
                {
                    var raw = lines[n].TrimEnd();
                    var body = raw.TrimStart();
                    if (body.Length == 0 || body.StartsWith("#")) continue;
                    int indent = raw.Length - body.Length;
                    try
                    {
                        var go = ParseObject(body, deferred, () => root);
                        while (stack.Count > 0 && stack[stack.Count - 1].indent >= indent) stack.RemoveAt(stack.Count - 1);
                        if (stack.Count == 0)
                        {
                            // A Unity prefab has exactly one root object; here each further
                            // top-level line still makes its object, which is logged and placed
                            // under the first root.
                            if (root != null) { Debug.LogWarning(file + ":" + (n + 1) + ": a second root object; it is put under the first"); go.transform.SetParentRaw(root.transform); }
                            else root = go;
                        }
                        else go.transform.SetParentRaw(stack[stack.Count - 1].go.transform);
                        stack.Add((indent, go));
                    }
                    catch (Exception e) { Debug.LogError(file + ":" + (n + 1) + ": " + e.Message); }
                }
                if (root == null) root = new GameObject(rootName);
                foreach (var d in deferred) d();
            }
            finally { GameObject.s_makingAsset = false; }
            return root;
        }

        internal static void ReadFields(object target, string file)
        {
            var lines = File.ReadAllLines(file, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                var body = lines[n].Trim();
                if (body.Length == 0 || body.StartsWith("#")) continue;
                int eq = body.IndexOf('=');
                try
                {
                    if (eq <= 0) throw new FormatException("expected field=value");
                    Assign(target, body.Substring(0, eq).Trim(), body.Substring(eq + 1).Trim(), null, null);
                }
                catch (Exception e) { Debug.LogError(file + ":" + (n + 1) + ": " + e.Message); }
            }
        }

        static GameObject ParseObject(string body, List<Action> deferred, Func<GameObject> root)
        {
            int colon = IndexOutside(body, ':');
            string head = (colon < 0 ? body : body.Substring(0, colon)).Trim();
            string comps = colon < 0 ? "" : body.Substring(colon + 1).Trim();
            string name = head; var flags = new List<string>();
            int br = head.IndexOf(" [", StringComparison.Ordinal);
            if (head.StartsWith("[")) br = 0;
            if (br >= 0)
            {
                name = head.Substring(0, br).Trim();
                foreach (var part in Split(head.Substring(br), ' ')) if (part.StartsWith("[") && part.EndsWith("]")) flags.Add(part.Substring(1, part.Length - 2));
            }
            var go = new GameObject(Unquote(name));
            foreach (var f in flags)
            {
                int eq = f.IndexOf('='); string k = eq < 0 ? f : f.Substring(0, eq), v = eq < 0 ? "" : f.Substring(eq + 1);
                switch (k)
                {
                    case "inactive": go.m_activeSelf = false; break;
                    case "tag": go.tag = Unquote(v); break;
                    case "layer": go.layer = int.TryParse(v, out var l) ? l : LayerMask.NameToLayer(Unquote(v)); break;
                    case "pos": go.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null, null); break;
                    case "rot": go.transform.localRotation = (Quaternion)Convert(v, typeof(Quaternion), null, null); break;
                    case "scale": go.transform.localScale = (Vector3)Convert(v, typeof(Vector3), null, null); break;
                    default: throw new FormatException("unknown flag [" + f + "]");
                }
            }
            foreach (var comp in Split(comps, ','))
            {
                var words = Split(comp.Trim(), ' ');
                if (words.Count == 0 || words[0].Length == 0) continue;
                var type = EngineLoop.FindType(words[0]);
                if (type == null || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError("view of " + go.name + ": no component type '" + words[0] + "'; the object is kept without it"); continue; }
                var c = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                for (int i = 1; i < words.Count; i++)
                {
                    int eq = words[i].IndexOf('=');
                    if (eq <= 0) throw new FormatException("expected field=value, got '" + words[i] + "'");
                    Assign(c, words[i].Substring(0, eq), words[i].Substring(eq + 1), deferred, root);
                }
            }
            return go;
        }

        static void Assign(object c, string member, string text, List<Action> deferred, Func<GameObject> root)
        {
            int dot = member.IndexOf('.');
            if (dot > 0)
            {
                // A field of a serialized plain class (Unity makes the instance): "outer.inner=value".
                var f = c.GetType().GetField(member.Substring(0, dot), All) ?? throw new FormatException(c.GetType().Name + " has no field '" + member.Substring(0, dot) + "'");
                object inner = f.GetValue(c) ?? Activator.CreateInstance(f.FieldType, true);
                f.SetValue(c, inner);
                Assign(inner, member.Substring(dot + 1), text, deferred, root);
                return;
            }
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, All | BindingFlags.DeclaredOnly);
                if (f != null) { Set(text, f.FieldType, v => f.SetValue(c, v), deferred, root); return; }
                var p = t.GetProperty(member, All | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { Set(text, p.PropertyType, v => p.SetValue(c, v), deferred, root); return; }
            }
            throw new FormatException(c.GetType().Name + " has no field or property '" + member + "'");
        }
        static void Set(string text, Type type, Action<object> set, List<Action> deferred, Func<GameObject> root)
        {
            if (deferred != null && (text.StartsWith("@") || (text.StartsWith("[") && text.Contains("@")))) deferred.Add(() => set(Convert(text, type, root(), null)));
            else set(Convert(text, type, null, null));
        }

        static object Convert(string text, Type type, GameObject root, object unused)
        {
            text = text.Trim();
            if (text == "null") return null;
            if (text.StartsWith("@"))
            {
                var path = text.Substring(1);
                int colon = path.LastIndexOf(':');
                string method = colon >= 0 && !typeof(Object).IsAssignableFrom(type) ? path.Substring(colon + 1) : null;
                if (method != null) path = path.Substring(0, colon);
                var t = path.Length == 0 ? root?.transform : root?.transform.Find(path);
                if (t == null) throw new FormatException("no object '" + text + "' in this view");
                if (method != null)
                {
                    // A callback (NGUI's EventDelegate): the component of that object with the method, and the method's name.
                    foreach (var c in t.gameObject.GetComponents<Component>())
                        if (Array.Exists(c.GetType().GetMethods(All | BindingFlags.FlattenHierarchy), m => m.Name == method))
                            return Activator.CreateInstance(type, c, method);
                    throw new FormatException("no component of '" + path + "' has a method " + method);
                }
                if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
                return t.gameObject.GetComponent(type);
            }
            if (text.StartsWith("res:")) return Resources.Load(text.Substring(4), type);
            if (type == typeof(string)) return Unquote(text);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text.Replace('|', ','), true);
            if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(text, type, Inv);
            if (text.StartsWith("#") && (type == typeof(Color) || type == typeof(Color32)))
            {
                var hex = text.Substring(1); if (hex.Length == 6) hex += "FF";
                var c32 = new Color32(byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber), byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber), byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber), byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber));
                return type == typeof(Color) ? (object)(Color)c32 : c32;
            }
            if (text.StartsWith("(") && text.EndsWith(")"))
            {
                var n = Split(text.Substring(1, text.Length - 2), ',').ConvertAll(s => float.Parse(s, Inv));
                float N(int i) => i < n.Count ? n[i] : 0f;
                if (type == typeof(Vector2)) return new Vector2(N(0), N(1));
                if (type == typeof(Vector3)) return new Vector3(N(0), N(1), N(2));
                if (type == typeof(Vector4)) return new Vector4(N(0), N(1), N(2), N(3));
                if (type == typeof(Color)) return new Color(N(0), N(1), N(2), n.Count > 3 ? N(3) : 1f);
                if (type == typeof(Color32)) return new Color32((byte)N(0), (byte)N(1), (byte)N(2), (byte)(n.Count > 3 ? N(3) : 255));
                if (type == typeof(Rect)) return new Rect(N(0), N(1), N(2), N(3));
                if (type == typeof(Quaternion)) return n.Count == 3 ? Quaternion.Euler(N(0), N(1), N(2)) : new Quaternion(N(0), N(1), N(2), N(3));
                if (type == typeof(Keyframe)) return new Keyframe(N(0), N(1), N(2), N(3));
                if (type == typeof(Bounds)) return new Bounds(new Vector3(N(0), N(1), N(2)), new Vector3(N(3), N(4), N(5)));
            }
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                var items = Split(text.Substring(1, text.Length - 2), ',');
                items.RemoveAll(s => s.Trim().Length == 0);
                Type elem = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
                if (elem == null) throw new FormatException("[...] given for " + type.Name);
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (var it in items) list.Add(Convert(it, elem, root, null));
                if (!type.IsArray) return list;
                var arr = Array.CreateInstance(elem, list.Count); list.CopyTo(arr, 0); return arr;
            }
            throw new FormatException("cannot read '" + text + "' as " + type.Name);
        }

        static string Unquote(string s)
        {
            s = s.Trim();
            if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"') return s;
            var sb = new StringBuilder();
            for (int i = 1; i < s.Length - 1; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length - 1) { char c = s[++i]; sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
        static int IndexOutside(string s, char sep) { int depth = 0; bool q = false; for (int i = 0; i < s.Length; i++) { char c = s[i]; if (c == '\\' && q) { i++; continue; } if (c == '"') q = !q; else if (!q && (c == '(' || c == '[')) depth++; else if (!q && (c == ')' || c == ']')) depth--; else if (!q && depth == 0 && c == sep) return i; } return -1; }
        static List<string> Split(string s, char sep)
        {
            var l = new List<string>();
            while (true)
            {
                int i = IndexOutside(s, sep);
                var part = (i < 0 ? s : s.Substring(0, i)).Trim();
                if (part.Length > 0 || sep == ',') l.Add(part);
                if (i < 0) break;
                s = s.Substring(i + 1);
            }
            if (sep == ',' && l.Count == 1 && l[0].Length == 0) l.Clear();
            return l;
        }
    }
}
