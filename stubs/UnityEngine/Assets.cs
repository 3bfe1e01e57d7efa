// Stand-in for Unity's asset loading (Resources, TextAsset, AssetBundle, WWW, AsyncOperation): files are read from Application.dataPath; art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        static readonly List<AsyncOperation> s_pending = new List<AsyncOperation>();
        internal bool m_done;
        public AsyncOperation() { m_done = true; }
        // Not done until the end of the current frame.
        internal AsyncOperation(bool done) { m_done = done; if (!done) s_pending.Add(this); }
        public bool isDone => m_done;
        public float progress => m_done ? 1f : 0f;
        public int priority { get; set; }
        internal static void CompleteFrame() { foreach (var op in s_pending.ToArray()) if (!ReferenceEquals(op, EngineLoop.s_pendingSceneOp)) { op.m_done = true; s_pending.Remove(op); } }
        internal static void ResetAll() => s_pending.Clear();
    }
    public class ResourceRequest : AsyncOperation { internal ResourceRequest(Object asset) : base(false) { this.asset = asset; } public Object asset { get; } }
    public class AssetBundleRequest : AsyncOperation { internal AssetBundleRequest(Object asset, Object[] all) : base(false) { this.asset = asset; allAssets = all; } public Object asset { get; } public Object[] allAssets { get; } }

    public class TextAsset : Object
    {
        byte[] m_bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }
        public byte[] bytes => m_bytes;
        public string text { get { var s = Encoding.UTF8.GetString(m_bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        public override string ToString() => text;
    }

    public static class Resources
    {
        public static Object Load(string path) => AssetFiles.Load(Path.Combine(Application.dataPath, "Resources"), path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => AssetFiles.Load(Path.Combine(Application.dataPath, "Resources"), path, systemTypeInstance);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// The asset is loaded during this call and only isDone waits, until the end of the frame,
        /// whereas Unity loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest(Load(path));
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest(Load(path, type));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load(path, typeof(T)));
        public static void UnloadAsset(Object assetToUnload) => AssetFiles.Forget(assetToUnload);
        /// <summary>
        /// Frees nothing here, unlike Unity, which unloads assets that are no longer referenced;
        /// the operation only turns done at frame end.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(false);
    }

    // Finding and reading asset files under a root folder (case-insensitive, like Unity's asset paths).
    internal static class AssetFiles
    {
        static readonly string[] TextExts = { ".txt", ".bytes", ".json", ".xml", ".csv", ".lua" };
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly HashSet<string> s_warned = new HashSet<string>();

        internal static string Find(string root, string rel, params string[] exts)
        {
            rel = rel.Replace('\\', '/').TrimStart('/');
            foreach (var ext in exts.Length == 0 ? new[] { "" } : exts)
            {
                var exact = Path.Combine(root, rel + ext);
                if (File.Exists(exact)) return exact;
                var dir = root; var parts = (rel + ext).Split('/');
                for (int i = 0; i < parts.Length && dir != null; i++)
                {
                    if (!Directory.Exists(dir)) { dir = null; break; }
                    string found = null;
                    var entries = i == parts.Length - 1 ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                    Array.Sort(entries, StringComparer.Ordinal);
                    foreach (var e in entries) if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
                    dir = found;
                }
                if (dir != null && File.Exists(dir)) return dir;
            }
            return null;
        }

        static bool IsArt(Type t) => typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(Material) || t == typeof(Shader) || t == typeof(AudioClip)
            || t == typeof(AnimationClip) || t == typeof(Mesh) || t == typeof(Font) || typeof(RuntimeAnimatorController).IsAssignableFrom(t);

        static Object Placeholder(Type t, string name)
        {
            if (t == typeof(Texture)) t = typeof(Texture2D);
            if (t == typeof(Shader)) return Shader.Find(name);
            Object o = t == typeof(Texture2D) ? new Texture2D(4, 4) : t == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        internal static Object Load(string root, string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            type = type ?? typeof(Object);
            path = path.Replace('\\', '/');
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // A path ending in an existing file's extension is accepted here and the extension is
            // stripped, while Unity's Resources.Load expects paths without an extension.
            if (Path.HasExtension(name) && Find(root, path) != null) { path = path.Substring(0, path.Length - Path.GetExtension(name).Length); name = Path.GetFileNameWithoutExtension(name); }
            bool wantsGo = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = root + "|" + path.ToLowerInvariant() + "|" + (wantsGo ? "go" : IsArt(type) ? type.Name : "text");
            if (s_cache.TryGetValue(key, out var cached) && Object.Alive(cached)) return Pick(cached, type);
            Object result = null;
            if (wantsGo)
            {
                var f = Find(root, path, ".prefab");
                if (f != null) result = ViewFile.Read(f, name);
            }
            if (result == null && (type == typeof(Object) || type.IsAssignableFrom(typeof(TextAsset))))
            {
                var f = Find(root, path, TextExts);
                if (f != null) result = new TextAsset(name, File.ReadAllBytes(f));
            }
            if (result == null && typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) result = LoadScriptable(root, path, type, name);
            // Where no file exists, art types get a blank placeholder and GameObject requests get
            // an empty object, so Load returns non-null where Unity would return null.
            if (result == null && IsArt(type)) result = Placeholder(type, name);
            if (result == null && wantsGo && !(typeof(Component).IsAssignableFrom(type)))
            {
                if (s_warned.Add(path)) Debug.LogWarning("No view file for '" + path + "' under " + root + ": using an empty GameObject");
                GameObject.s_makingAsset = true;
                try { result = new GameObject(name); } finally { GameObject.s_makingAsset = false; }
            }
            if (result != null) s_cache[key] = result;
            return Pick(result, type);
        }
        // <path>.asset holds "field=value" lines; a type whose data is one byte array may ship as the raw <path>.bytes instead.
        static Object LoadScriptable(string root, string path, Type type, string name)
        {
            var f = Find(root, path, ".asset");
            if (f != null) { var so = ScriptableObject.CreateInstance(type); so.name = name; ViewFile.ReadFields(so, f); return so; }
            f = Find(root, path, ".bytes");
            var field = type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            var bytesField = Array.Find(field, x => x.FieldType == typeof(byte[]));
            if (f == null || bytesField == null) return null;
            var o = ScriptableObject.CreateInstance(type); o.name = name;
            bytesField.SetValue(o, File.ReadAllBytes(f));
            return o;
        }
        static Object Pick(Object o, Type type) => o is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : type.IsInstanceOfType(o) ? o : null;

        internal static void Clear() { s_cache.Clear(); s_warned.Clear(); }
        internal static void Forget(Object o) { foreach (var k in new List<string>(s_cache.Keys)) if (ReferenceEquals(s_cache[k], o)) s_cache.Remove(k); }
    }

    public class AssetBundle : Object
    {
        string m_root;
        byte[] m_bytes;
        // A bundle is a folder of asset files: the folder at the path itself, or the folder beside the bundle file named like it without its extension.
        static AssetBundle Open(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (Directory.Exists(path)) return new AssetBundle { m_root = path, name = Path.GetFileName(path) };
            if (File.Exists(path)) return new AssetBundle { m_root = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)), name = Path.GetFileName(path), m_bytes = File.ReadAllBytes(path) };
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }
        public static AssetBundle LoadFromFile(string path) => Open(path);
        /// <summary>
        /// The crc argument is ignored here; Unity checks it against the bundle and fails on a
        /// mismatch.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc) => Open(path);
        public static AssetBundle CreateFromFile(string path) => Open(path);
        /// <summary>
        /// A bundle from memory has no root folder, so Contains and LoadAsset always give null for
        /// it, unlike Unity, which reads the assets from the bytes.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) => binary == null ? null : new AssetBundle { m_bytes = binary, name = "memory" };
        internal static AssetBundle FromUrlFile(string path, byte[] bytes) { var b = File.Exists(path) || Directory.Exists(path) ? Open(path) : null; if (b == null && bytes != null) b = LoadFromMemory(bytes); return b; }

        string Rel(string name)
        {
            if (m_root == null || string.IsNullOrEmpty(name)) return null;
            name = name.Replace('\\', '/');
            foreach (var cand in new[] { name, name.Substring(name.LastIndexOf('/') + 1) })
            {
                var noExt = Path.HasExtension(cand) ? cand.Substring(0, cand.Length - Path.GetExtension(cand).Length) : cand;
                if (AssetFiles.Find(m_root, cand) != null || AssetFiles.Find(m_root, noExt, ".prefab", ".txt", ".bytes", ".json", ".xml", ".csv") != null) return noExt;
            }
            return null;
        }
        public bool Contains(string name) => Rel(name) != null;
        public Object Load(string name) => LoadAsset(name, typeof(Object));
        public Object Load(string name, Type type) => LoadAsset(name, type);
        public T Load<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type) { var rel = Rel(name); return rel == null ? null : AssetFiles.Load(m_root, rel, type); }
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest(LoadAsset(name, type), null);
        /// <summary>
        /// The argument is ignored and no loaded asset is destroyed; Unity destroys them when it is
        /// true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { m_destroyed = true; }
    }

    public sealed class WWWForm
    {
        readonly List<(string name, byte[] data)> m_fields = new List<(string, byte[])>();
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public void AddField(string fieldName, string value) => m_fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? "")));
        public void AddField(string fieldName, string value, Encoding e) => m_fields.Add((fieldName, e.GetBytes(value ?? "")));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => m_fields.Add((fieldName, contents));
        /// <summary>
        /// fileName and mimeType are ignored and the form stays url-encoded, with the bytes read
        /// back as UTF-8 text; Unity switches to multipart/form-data once binary data is added.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => m_fields.Add((fieldName, contents));
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) => m_fields.Add((fieldName, contents));
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_fields) { if (sb.Length > 0) sb.Append('&'); sb.Append(Uri.EscapeDataString(f.name)).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(f.data))); }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    // file:// URLs and plain paths are read at once; http(s) reaches only this machine (127.0.0.1, localhost: the
    // stand-in servers), at once too; any other host fails with an error, as with no network.
    public class WWW : IDisposable
    {
        static readonly System.Net.Http.HttpClient s_http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        void Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var uri = new Uri(url);
            if (!uri.IsLoopback) { error = "Cannot connect to destination host (no network)"; return; }
            var req = new System.Net.Http.HttpRequestMessage(postData == null ? System.Net.Http.HttpMethod.Get : System.Net.Http.HttpMethod.Post, uri);
            if (postData != null) req.Content = new System.Net.Http.ByteArrayContent(postData);
            if (headers != null) foreach (var h in headers) if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value)) req.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
            try
            {
                using var resp = s_http.Send(req);
                m_bytes = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e) { error = "Cannot connect to destination host (" + e.Message + ")"; }
        }
        byte[] m_bytes = new byte[0];
        string m_path;
        AssetBundle m_bundle;
        public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
        public WWW(string url, byte[] postData, System.Collections.Hashtable headers) : this(url, postData, ToHeaders(headers)) { }
        static Dictionary<string, string> ToHeaders(System.Collections.Hashtable table)
        {
            if (table == null) return null;
            var d = new Dictionary<string, string>();
            foreach (System.Collections.DictionaryEntry e in table) d[e.Key.ToString()] = e.Value?.ToString();
            return d;
        }
        /// <summary>
        /// The request or file read finishes inside the constructor and blocks the caller, while
        /// Unity downloads in the background and isDone starts out false.
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            url = url ?? "";
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            { Fetch(url, postData, headers); return; }
            m_path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
            if (m_path.StartsWith("/") && m_path.Length > 2 && m_path[2] == ':') m_path = m_path.Substring(1);
            if (File.Exists(m_path)) m_bytes = File.ReadAllBytes(m_path);
            else if (!Directory.Exists(m_path)) error = "Couldn't open file " + m_path;
        }
        public string error { get; private set; }
        public bool isDone => true;
        public float progress => 1f;
        public byte[] bytes => m_bytes;
        public string text { get { var s = Encoding.UTF8.GetString(m_bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        public AssetBundle assetBundle => error != null ? null : m_bundle ?? (m_bundle = AssetBundle.FromUrlFile(m_path, m_bytes));
        public Texture2D texture { get { var t = new Texture2D(4, 4) { name = Path.GetFileNameWithoutExtension(m_path ?? "") }; t.LoadImage(m_bytes); return t; } }
        public AudioClip audioClip => GetAudioClip(false);
        /// <summary>
        /// Returns an empty clip named after the file, without decoding m_bytes, and ignores
        /// threeD; Unity builds the clip from the downloaded audio.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD) => new AudioClip { name = Path.GetFileNameWithoutExtension(m_path ?? "") };
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD);
        public void Dispose() { }
    }
}
