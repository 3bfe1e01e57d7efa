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
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ATC_RGB4 = 35, ATC_RGBA8 = 36, ETC2_RGB = 45, ETC2_RGBA8 = 47, ARGB = 5 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7 }
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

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
        public bool isSupported => true;
        public int maximumLOD { get; set; } = -1;
        public static int globalMaximumLOD { get; set; } = -1;
        public int renderQueue => 2000;
        public static int PropertyToID(string name) { if (!s_ids.TryGetValue(name, out var id)) s_ids[name] = id = s_ids.Count + 1; return id; }
        public static void SetGlobalFloat(string name, float v) => s_globals[name] = v;
        public static void SetGlobalColor(string name, Color v) => s_globals[name] = v;
        public static void SetGlobalVector(string name, Vector4 v) => s_globals[name] = v;
        public static void SetGlobalTexture(string name, Texture v) => s_globals[name] = v;
        public static float GetGlobalFloat(string name) => s_globals.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public static void EnableKeyword(string k) => s_globals["#" + k] = true;
        public static void DisableKeyword(string k) => s_globals.Remove("#" + k);
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }
        public Material(string contents) { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get => new List<string>(m_keywords).ToArray(); set { m_keywords.Clear(); if (value != null) m_keywords.UnionWith(value); } }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        T Get<T>(string n, T d) => m_props.TryGetValue(n, out var v) && v is T t ? t : d;
        public bool HasProperty(string n) => true;
        public bool HasProperty(int id) => true;
        public void SetColor(string n, Color v) => m_props[n] = v;
        public Color GetColor(string n) => Get(n, Color.white);
        public void SetFloat(string n, float v) => m_props[n] = v;
        public float GetFloat(string n) => Get(n, 0f);
        public void SetInt(string n, int v) => m_props[n] = (float)v;
        public int GetInt(string n) => (int)Get(n, 0f);
        public void SetVector(string n, Vector4 v) => m_props[n] = v;
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetTexture(string n, Texture v) => m_props[n] = v;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public void SetTextureOffset(string n, Vector2 v) => m_props[n + "_ST.offset"] = v;
        public Vector2 GetTextureOffset(string n) => Get(n + "_ST.offset", Vector2.zero);
        public void SetTextureScale(string n, Vector2 v) => m_props[n + "_ST.scale"] = v;
        public Vector2 GetTextureScale(string n) => Get(n + "_ST.scale", Vector2.one);
        public void SetMatrix(string n, Matrix4x4 v) => m_props[n] = v;
        public void SetColor(int id, Color v) => m_props["#" + id] = v;
        public void SetFloat(int id, float v) => m_props["#" + id] = v;
        public void SetTexture(int id, Texture v) => m_props["#" + id] = v;
        public void SetVector(int id, Vector4 v) => m_props["#" + id] = v;
        public void EnableKeyword(string k) => m_keywords.Add(k);
        public void DisableKeyword(string k) => m_keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => m_keywords.Contains(k);
        public void SetPass(int pass) { }
        public void CopyPropertiesFromMaterial(Material m) { shader = m.shader; renderQueue = m.renderQueue; foreach (var kv in m.m_props) m_props[kv.Key] = kv.Value; m_keywords.UnionWith(m.m_keywords); }
        internal override Object CloneAsset() { var c = new Material(this); return c; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public static int masterTextureLimit { get; set; }
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
        public TextureFormat format { get; private set; }
        public int mipmapCount => 1;
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4) { name = "white" }; t.SetPixels(Fill(16, Color.white)); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4) { name = "black" }; t.SetPixels(Fill(16, Color.black)); return t; } }
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
        public bool Resize(int w, int h) { width = Math.Max(0, w); height = Math.Max(0, h); m_pixels = new Color32[width * height]; return true; }
        public bool Resize(int w, int h, TextureFormat f, bool mip) { format = f; return Resize(w, h); }
        public Color GetPixel(int x, int y) { if (width == 0 || height == 0) return Color.clear; x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1); return m_pixels[y * width + x]; }
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
        public Color[] GetPixels() { var r = new Color[m_pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_pixels[i]; return r; }
        public Color[] GetPixels(int x, int y, int w, int h) { var r = new Color[w * h]; for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j); return r; }
        public void SetPixels(Color[] colors) { for (int i = 0; i < m_pixels.Length && i < colors.Length; i++) m_pixels[i] = colors[i]; }
        public void SetPixels(int x, int y, int w, int h, Color[] colors) { for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]); }
        public Color32[] GetPixels32() => (Color32[])m_pixels.Clone();
        public void SetPixels32(Color32[] colors) { for (int i = 0; i < m_pixels.Length && i < colors.Length; i++) m_pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public void Compress(bool highQuality) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        // No image decoder: the bytes are kept; the size stays as it was.
        public byte[] rawBytes { get; private set; }
        public bool LoadImage(byte[] data) { rawBytes = data; return data != null; }
        public void LoadRawTextureData(byte[] data) { rawBytes = data; }
        public byte[] EncodeToPNG() => rawBytes ?? new byte[0];
        public byte[] EncodeToJPG() => rawBytes ?? new byte[0];
        public byte[] GetRawTextureData() => rawBytes ?? new byte[0];
    }

    public class Cubemap : Texture { public Cubemap(int size, TextureFormat format, bool mipmap) { width = height = size; } }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool isPowerOfTwo { get; set; }
        public static RenderTexture active { get; set; }
        bool m_created;
        public bool Create() => m_created = true;
        public void Release() => m_created = false;
        public bool IsCreated() => m_created;
        public void DiscardContents() { }
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depth) => new RenderTexture(width, height, depth);
        public static RenderTexture GetTemporary(int width, int height, int depth, RenderTextureFormat format) => new RenderTexture(width, height, depth, format);
        public static void ReleaseTemporary(RenderTexture t) { }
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
        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic => true;
        public int fontSize { get; set; } = 16;
        public static event Action<Font> textureRebuilt;
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool HasCharacter(char c) => true;
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
        internal static void RaiseRebuilt(Font f) => textureRebuilt?.Invoke(f);
    }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
        public Bounds bounds { get; set; }
        public int vertexCount => vertices.Length;
        public int subMeshCount { get; set; } = 1;
        public bool isReadable => true;
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b;
        }
        public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
        public void MarkDynamic() { }
        public void Optimize() { }
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        public int[] GetTriangles(int submesh) => triangles;
        public int[] GetIndices(int submesh) => triangles;
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => triangles = indices;
        public void CombineMeshes(CombineInstance[] combine) { }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) { }
        public void UploadMeshData(bool markNoLogerReadable) { }
    }
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }
    public struct CombineInstance { public Mesh mesh { get; set; } public int subMeshIndex { get; set; } public Matrix4x4 transform { get; set; } }
    public struct BoneWeight { public int boneIndex0 { get; set; } public float weight0 { get; set; } }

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
        bool m_instanced;
        public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_instanced = true; } }
        public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; m_instanced = true; } }
        void Instance()
        {
            if (m_instanced) return; m_instanced = true;
            for (int i = 0; i < m_materials.Length; i++) if (m_materials[i] != null) m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
        }
        public Bounds bounds { get { var p = transform != null ? transform.position : Vector3.zero; return new Bounds(p, Vector3.zero); } }
        public bool castShadows { get; set; }
        public ShadowCastingMode shadowCastingMode { get; set; }
        public bool receiveShadows { get; set; }
        public bool useLightProbes { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
    public class MeshRenderer : Renderer { }
    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public SkinQuality quality { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
        public void BakeMesh(Mesh mesh) { }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[0];
        public bool useWorldSpace { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public int positionCount { get => m_positions.Length; set => Array.Resize(ref m_positions, Math.Max(0, value)); }
        public int numPositions { get => positionCount; set => positionCount = value; }
        public void SetVertexCount(int count) => positionCount = count;
        public void SetPosition(int index, Vector3 p) => m_positions[index] = p;
        public Vector3 GetPosition(int index) => m_positions[index];
        public void SetPositions(Vector3[] ps) { positionCount = ps.Length; Array.Copy(ps, m_positions, ps.Length); }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool autodestruct { get; set; }
        public float minVertexDistance { get; set; } = 0.1f;
        public void Clear() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public bool hdr { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        float? m_aspect;
        public float aspect { get => m_aspect ?? (pixelHeight > 0 ? pixelWidth / pixelHeight : 1f); set => m_aspect = value; }
        public void ResetAspect() => m_aspect = null;
        float TargetW => targetTexture != null ? targetTexture.width : Screen.width;
        float TargetH => targetTexture != null ? targetTexture.height : Screen.height;
        public Rect pixelRect { get => new Rect(rect.x * TargetW, rect.y * TargetH, rect.width * TargetW, rect.height * TargetH); set => rect = new Rect(value.x / TargetW, value.y / TargetH, value.width / TargetW, value.height / TargetH); }
        public float pixelWidth => pixelRect.width;
        public float pixelHeight => pixelRect.height;

        public static Camera main { get { foreach (var c in All()) if (c.CompareTag("MainCamera")) return c; return null; } }
        public static Camera current => null;
        public static Camera[] allCameras => All().ToArray();
        public static int allCamerasCount => All().Count;
        public static int GetAllCameras(Camera[] cameras) { var l = All(); int n = Math.Min(l.Count, cameras.Length); for (int i = 0; i < n; i++) cameras[i] = l[i]; return n; }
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
        public Vector3 ViewportToWorldPoint(Vector3 v) { float h = HalfH(v.z); return FromLocal(new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z)); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3(r.width != 0 ? (s.x - r.x) / r.width : 0f, r.height != 0 ? (s.y - r.y) / r.height : 0f, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Ray ViewportPointToRay(Vector3 v)
        {
            var o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            var d = orthographic ? transform.forward : ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1f)) - o;
            return new Ray(o, d);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        public Matrix4x4 worldToCameraMatrix { get => Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; set { } }
        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;
        Matrix4x4? m_proj;
        public Matrix4x4 projectionMatrix
        {
            get => m_proj ?? (orthographic ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane) : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane));
            set => m_proj = value;
        }
        public void ResetProjectionMatrix() => m_proj = null;
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void ResetReplacementShader() { }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize; nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane; depth = other.depth; cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; rect = other.rect;
        }
    }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum TransparencySortMode { Default = 0, Perspective = 1, Orthographic = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public float shadowBias { get; set; } = 0.05f;
        public LightRenderMode renderMode { get; set; }
        public int cullingMask { get; set; } = -1;
        public float bounceIntensity { get; set; } = 1f;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Material skybox { get; set; }
        public static float ambientIntensity { get; set; } = 1f;
    }

    public static class QualitySettings
    {
        static int s_level = 2;
        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() => s_level;
        public static void SetQualityLevel(int index) => s_level = index;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => s_level = index;
        public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; }
        public static int pixelLightCount { get; set; } = 1;
        public static float shadowDistance { get; set; } = 40f;
        public static int masterTextureLimit { get; set; }
        public static float lodBias { get; set; } = 1f;
        public static int maximumLODLevel { get; set; }
        public static int particleRaycastBudget { get; set; } = 256;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static bool ConvertTexture(Texture input, Texture output) => false;
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }

    public class GUIContent { public string text; public Texture image; public string tooltip; public GUIContent() { } public GUIContent(string text) { this.text = text; } }
    public class GUIStyle { public int fontSize { get; set; } public FontStyle fontStyle { get; set; } public bool wordWrap { get; set; } public GUIStyle() { } public GUIStyle(GUIStyle other) { } }
    public class GUISkin : Object { public GUIStyle label { get; set; } = new GUIStyle(); public GUIStyle button { get; set; } = new GUIStyle(); public GUIStyle textField { get; set; } = new GUIStyle(); public GUIStyle box { get; set; } = new GUIStyle(); }
    // Immediate-mode GUI: nothing is drawn, nothing is clicked; text fields give back their text.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) => false;
        public static bool Button(Rect position, string text, GUIStyle style) => false;
        public static bool Button(Rect position, Texture image) => false;
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static string TextField(Rect position, string text, GUIStyle style) => text;
        public static bool Toggle(Rect position, bool value, string text) => value;
    }
}
