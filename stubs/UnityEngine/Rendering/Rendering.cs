// Stand-in for the Unity engine: rendering types, inert headless (state is kept, nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }

        public static int PropertyToID(string name) { return Animator.StringToHash(name); }
    }

    public class Material : Object
    {
        [SerializeField] Shader m_Shader;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Texture m_MainTexture;
        [NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [NonSerialized] readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material(Shader shader) { m_Shader = shader; }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_Color = source.m_Color;
            m_MainTexture = source.m_MainTexture;
            foreach (var kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
            name = source.name;
        }

        internal Material() { }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Texture mainTexture
        {
            get { return m_MainTexture; }
            set { m_MainTexture = value; }
        }

        public bool HasProperty(string name) { return true; }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return m_Floats.TryGetValue(name, out v) ? v : 0f;
        }

        public void SetColor(string name, Color value)
        {
            if (name == "_Color") m_Color = value;
            m_Colors[name] = value;
        }

        public Color GetColor(string name)
        {
            Color c;
            if (m_Colors.TryGetValue(name, out c)) return c;
            return name == "_Color" ? m_Color : Color.white;
        }
    }

    public class Texture : Object
    {
        [SerializeField] int m_Width = 2;
        [SerializeField] int m_Height = 2;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "white" }; } }

        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }

        public void Apply() { }

        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7
    }

    public class RenderTexture : Texture
    {
        bool m_Created;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public bool autoGenerateMips { get; set; }

        public bool Create() { m_Created = true; return true; }

        public bool IsCreated() { return m_Created; }

        public void Release() { m_Created = false; }
    }

    public class Mesh : Object
    {
        public void Clear() { }
    }

    public class Sprite : Object
    {
        [SerializeField] Texture2D m_Texture;
        [SerializeField] Rect m_Rect;

        public Texture2D texture { get { return m_Texture; } }

        public Rect rect { get { return m_Rect; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            var s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.name = texture == null ? "" : texture.name;
            return s;
        }
    }

    public class Font : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [SerializeField] int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material() { name = name } };
                return m_Materials[0];
            }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }

        public Material[] materials
        {
            get { return m_Materials; }
            set { m_Materials = value ?? new Material[0]; }
        }

        public Material[] sharedMaterials
        {
            get { return m_Materials; }
            set { m_Materials = value ?? new Material[0]; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;

        public Mesh mesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] Transform[] m_Bones = new Transform[0];
        [SerializeField] Transform m_RootBone;
        [SerializeField] Mesh m_Mesh;

        public Transform[] bones
        {
            get { return m_Bones; }
            set { m_Bones = value ?? new Transform[0]; }
        }

        public Transform rootBone
        {
            get { return m_RootBone; }
            set { m_RootBone = value; }
        }

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public class LineRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2
    }

    public class Light : Behaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] float m_Intensity = 1f;
        [SerializeField] float m_Range = 10f;
        [SerializeField] int m_CullingMask = -1;

        public Color color { get { return m_Color; } set { m_Color = value; } }

        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }

        public float range { get { return m_Range; } set { m_Range = value; } }

        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
    }

    public class LensFlare : Behaviour
    {
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static UnityEngine.Rendering.AmbientMode ambientMode { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static Color ambientLight { get; set; }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000f;
        [SerializeField] float m_Depth;
        [SerializeField] int m_CullingMask = -1;
        [SerializeField] CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        [SerializeField] RenderTexture m_TargetTexture;
        [SerializeField] bool m_UseOcclusionCulling = true;

        public static Camera main
        {
            get
            {
                foreach (var o in Headless.Runtime.FindObjects(typeof(Camera)))
                {
                    var c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (var o in Headless.Runtime.FindObjects(typeof(Camera)))
                    if (((Camera)o).enabled) list.Add((Camera)o);
                return list.ToArray();
            }
        }

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public bool useOcclusionCulling { get { return m_UseOcclusionCulling; } set { m_UseOcclusionCulling = value; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }
        public int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; } }
        public int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; } }

        // A pinhole projection with the camera's own transform; orthographic cameras map world units by orthographicSize.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float w = pixelWidth, h = pixelHeight;
            if (m_Orthographic)
            {
                float unit = h / (2f * m_OrthographicSize);
                return new Vector3(w / 2f + local.x * unit, h / 2f + local.y * unit, local.z);
            }
            if (local.z == 0f) local.z = 1E-05f;
            float f = h / (2f * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad));
            return new Vector3(w / 2f + local.x / local.z * f, h / 2f + local.y / local.z * f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float w = pixelWidth, h = pixelHeight;
            Vector3 local;
            if (m_Orthographic)
            {
                float unit = h / (2f * m_OrthographicSize);
                local = new Vector3((position.x - w / 2f) / unit, (position.y - h / 2f) / unit, position.z);
            }
            else
            {
                float f = h / (2f * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad));
                local = new Vector3((position.x - w / 2f) * position.z / f, (position.y - h / 2f) * position.z / f, position.z);
            }
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var s = WorldToScreenPoint(position);
            return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var p = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            var origin = m_Orthographic ? ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)) : transform.position;
            return new Ray(origin, p - origin);
        }

        public void Render() { }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode
    {
        Skybox = 0,
        Trilight = 1,
        Flat = 3,
        Custom = 4
    }
}
