// Stand-in for Unity's rendering types (renderers, materials, shaders, textures, meshes, cameras, lights, settings): they keep what is set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ATC_RGB4 = 35, ATC_RGBA8 = 36, ETC2_RGB = 45, ETC2_RGBA8 = 47, ARGB = 5 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        static readonly Dictionary<string, object> s_globals = new Dictionary<string, object>();
        // Every shader name is known: a named placeholder, the same object for the same name.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!s_shaders.TryGetValue(name, out var s) || !s) s_shaders[name] = s = new Shader { name = name };
            return s;
        }
        /// <summary>
        /// Fixed at 2000 for every shader here; Unity reads the queue from the shader itself.
        /// </summary>
        public int renderQueue => 2000;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }
        /// <summary>
        /// The contents string is ignored, so this material has no shader and an empty name.
        /// </summary>
        public Material(string contents) { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => Get("_MainTex_ST.offset", Vector2.zero); set => m_props["_MainTex_ST.offset"] = value; }
        T Get<T>(string n, T d) => m_props.TryGetValue(n, out var v) && v is T t ? t : d;
        /// <summary>
        /// Always true in this stub, whatever the shader; Unity answers from the shader's own
        /// property list.
        /// </summary>
        public bool HasProperty(string n) => true;
        public bool HasProperty(int id) => true;
        public void SetColor(string n, Color v) => m_props[n] = v;
        public Color GetColor(string n) => Get(n, Color.white);
        public void SetFloat(string n, float v) => m_props[n] = v;
        public void SetInt(string n, int v) => m_props[n] = (float)v;
        public int GetInt(string n) => (int)Get(n, 0f);
        public void SetVector(string n, Vector4 v) => m_props[n] = v;
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetTexture(string n, Texture v) => m_props[n] = v;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public void SetMatrix(string n, Matrix4x4 v) => m_props[n] = v;
        /// <summary>
        /// Properties set by integer id go under keys of their own, so the name-based getters never
        /// see them; in Unity an id from Shader.PropertyToID and its name reach the same property.
        /// </summary>
        public void SetColor(int id, Color v) => m_props["#" + id] = v;
        public void SetFloat(int id, float v) => m_props["#" + id] = v;
        public void SetTexture(int id, Texture v) => m_props["#" + id] = v;
        public void SetVector(int id, Vector4 v) => m_props["#" + id] = v;
        public void CopyPropertiesFromMaterial(Material m) { shader = m.shader; renderQueue = m.renderQueue; foreach (var kv in m.m_props) m_props[kv.Key] = kv.Value; m_keywords.UnionWith(m.m_keywords); }
        internal override Object CloneAsset() { var c = new Material(this); return c; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
        public TextureFormat format { get; private set; }
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
        public bool Resize(int w, int h) { width = Math.Max(0, w); height = Math.Max(0, h); m_pixels = new Color32[width * height]; return true; }
        public bool Resize(int w, int h, TextureFormat f, bool mip) { format = f; return Resize(w, h); }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        // No image decoder: the bytes are kept; the size stays as it was.
        internal byte[] rawBytes { get; private set; }
        internal bool LoadImage(byte[] data) { rawBytes = data; return data != null; }
    }

    public class Cubemap : Texture { public Cubemap(int size, TextureFormat format, bool mipmap) { width = height = size; } }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public int depth { get; set; }
        public bool isPowerOfTwo { get; set; }
        bool m_created;
        public bool Create() => m_created = true;
        public void Release() => m_created = false;
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public Bounds bounds { get; set; }
        public Vector2 pivot { get; set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name ?? "" };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize { get; set; } = 16;
        /// <summary>
        /// Always true here; Unity answers from the glyphs the font actually has.
        /// </summary>
        public bool HasCharacter(char c) => true;
    }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];
        /// <summary>
        /// Only holds what is assigned; setting vertices or triangles never updates it, while Unity
        /// recalculates bounds when triangles are set.
        /// </summary>
        public Bounds bounds { get; set; }
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        public void Optimize() { }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }
        public Mesh mesh { get => m_mesh ?? (m_mesh = new Mesh { name = gameObject?.name + " Instance" }); set => m_mesh = value; }
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        public bool isVisible => enabled && gameObject != null && gameObject.activeInHierarchy;
        public Material sharedMaterial { get => m_materials.Length > 0 ? m_materials[0] : null; set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; } }
        public Material[] sharedMaterials { get => (Material[])m_materials.Clone(); set => m_materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        // Like Unity, reading .material(s) gives this renderer its own copies.
        [NonSerialized] bool m_instanced;
        public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_instanced = true; } }
        public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; m_instanced = true; } }
        void Instance()
        {
            if (m_instanced) return; m_instanced = true;
            for (int i = 0; i < m_materials.Length; i++) if (m_materials[i] != null) m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
        }
        /// <summary>
        /// A zero-size box at the transform's position here; Unity gives the world bounds of what
        /// the renderer draws.
        /// </summary>
        public Bounds bounds { get { var p = transform != null ? transform.position : Vector3.zero; return new Bounds(p, Vector3.zero); } }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public void BakeMesh(Mesh mesh) { }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[2];
        public void SetPosition(int index, Vector3 p) => m_positions[index] = p;
        public Vector3 GetPosition(int index) => m_positions[index];
    }
    public class TrailRenderer : Renderer { public float time { get; set; } = 5f; }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        internal bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        float? m_aspect;
        public float aspect { get => m_aspect ?? (pixelHeight > 0 ? pixelWidth / pixelHeight : 1f); set => m_aspect = value; }
        float TargetW => targetTexture != null ? targetTexture.width : Screen.width;
        float TargetH => targetTexture != null ? targetTexture.height : Screen.height;
        internal Rect pixelRect { get => new Rect(rect.x * TargetW, rect.y * TargetH, rect.width * TargetW, rect.height * TargetH); set => rect = new Rect(value.x / TargetW, value.y / TargetH, value.width / TargetW, value.height / TargetH); }
        public float pixelWidth => pixelRect.width;
        public float pixelHeight => pixelRect.height;

        public static Camera main { get { foreach (var c in All()) if (c.gameObject.tag == "MainCamera") return c; return null; } }
        /// <summary>
        /// Always null in this stub; Unity gives the camera that is rendering at the moment of the
        /// call.
        /// </summary>
        public static Camera current => null;
        static List<Camera> All() { var l = new List<Camera>(); foreach (var go in EngineLoop.SceneObjects()) if (go.activeInHierarchy) foreach (var c in go.m_components) if (c is Camera cam && Alive(cam) && cam.enabled) l.Add(cam); return l; }

        Vector3 ToLocal(Vector3 p) => Quaternion.Inverse(transform.rotation) * (p - transform.position);
        Vector3 FromLocal(Vector3 l) => transform.position + transform.rotation * l;
        float HalfH(float z) => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = ToLocal(p); float h = HalfH(l.z);
            if (h == 0f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(l.x / (h * aspect) * 0.5f + 0.5f, l.y / h * 0.5f + 0.5f, l.z);
        }
        internal Vector3 ViewportToWorldPoint(Vector3 v) { float h = HalfH(v.z); return FromLocal(new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z)); }
        internal Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        internal Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3(r.width != 0 ? (s.x - r.x) / r.width : 0f, r.height != 0 ? (s.y - r.y) / r.height : 0f, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        internal Ray ViewportPointToRay(Vector3 v)
        {
            var o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            var d = orthographic ? transform.forward : ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1f)) - o;
            return new Ray(o, d);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        /// <summary>
        /// The setter ignores its value, so the getter always derives the matrix from the
        /// transform; in Unity, setting this property overrides the matrix.
        /// </summary>
        public Matrix4x4 worldToCameraMatrix { get => Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; set { } }
        Matrix4x4? m_proj;
        public Matrix4x4 projectionMatrix
        {
            get => m_proj ?? (orthographic ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane) : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane));
            set => m_proj = value;
        }
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize; nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane; depth = other.depth; cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; rect = other.rect;
        }
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public LightShadows shadows { get; set; }
        public LightRenderMode renderMode { get; set; }
        public int cullingMask { get; set; } = -1;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static Material skybox { get; set; }
    }

    public static class QualitySettings
    {
        static int s_level = 2;
        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        /// <summary>
        /// Copies nothing and always returns false; Unity converts the input texture into the
        /// output texture when the platform supports it.
        /// </summary>
        public static bool ConvertTexture(Texture input, Texture output) => false;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    // Immediate-mode GUI: nothing is drawn, nothing is clicked; text fields give back their text.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) => false;
        public static bool Button(Rect position, Texture image) => false;
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static bool Toggle(Rect position, bool value, string text) => value;
    }
}
