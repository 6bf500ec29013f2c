// Stand-in for the Unity engine: rendering types, inert headless (state is kept, nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] List<string> m_FloatNames = new List<string>();
        [SerializeField] List<float> m_FloatValues = new List<float>();

        internal Material() { }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Always true here; Unity returns true only when the material's shader has a property of
        /// that name.
        /// </summary>
        public bool HasProperty(string name) { return true; }

        public void SetFloat(string name, float value)
        {
            int i = m_FloatNames.IndexOf(name);
            if (i < 0) { m_FloatNames.Add(name); m_FloatValues.Add(value); }
            else m_FloatValues[i] = value;
        }
    }

    public class Texture : Object
    {
        [SerializeField] int m_Width = 2;
        [SerializeField] int m_Height = 2;

        internal Texture() { }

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

    public class Texture2D : Texture
    {
        internal Texture2D() { }

        /// <summary>
        /// Internal here, whereas Unity's Texture2D(width, height) constructor is public.
        /// </summary>
        internal Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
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

        /// <summary>
        /// depth and format are ignored; Unity uses them for the depth buffer precision and the
        /// color format.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public bool autoGenerateMips { get; set; }

        /// <summary>
        /// Create returns true and just sets a flag; in Unity it allocates the texture on the GPU.
        /// </summary>
        public bool Create() { m_Created = true; return true; }

        public bool IsCreated() { return m_Created; }

        public void Release() { m_Created = false; }
    }

    public class Mesh : Object
    {
        internal Mesh() { }

        public void Clear() { }
    }

    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        [SerializeField] int m_SortingOrder;

        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material() { name = name } };
                // An assigned material is returned as it is; Unity's getter returns a per-renderer
                // copy, so edits here reach every renderer sharing this material.
                return m_Materials[0];
            }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        /// <summary>
        /// True whenever the object is active; in Unity it is true only while some camera renders
        /// the renderer.
        /// </summary>
        public bool isVisible { get { return gameObject.activeInHierarchy; } }

        /// <summary>
        /// A unit box at the position whatever the mesh or scale; Unity's bounds enclose the
        /// rendered geometry in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] Transform[] m_Bones = new Transform[0];
        [SerializeField] Transform m_RootBone;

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
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public bool useOcclusionCulling { get { return m_UseOcclusionCulling; } set { m_UseOcclusionCulling = value; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }
        int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; } }
        int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; } }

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

        public Ray ScreenPointToRay(Vector3 position)
        {
            var p = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            var origin = m_Orthographic ? ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)) : transform.position;
            return new Ray(origin, p - origin);
        }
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
