// Stand-in for the Unity engine: uGUI graphics (Graphic, MaskableGraphic, Text, Image, RawImage, VertexHelper, Shadow) holding their values.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        protected static Texture2D s_WhiteTexture = new Texture2D(4, 4) { name = "UnityWhite" };

        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get
            {
                // The first read creates and keeps a separate material for this graphic, unlike
                // Unity, which returns one shared default material without storing it.
                if (m_Material == null) m_Material = new Material() { name = "Default UI Material" };
                return m_Material;
            }
            set { m_Material = value; }
        }

        public virtual Texture mainTexture { get { return s_WhiteTexture; } }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Nothing is drawn headless, so there is no mesh to rebuild.
        public virtual void SetAllDirty() { }

        protected virtual void OnPopulateMesh(Mesh m) { }

        protected virtual void OnPopulateMesh(VertexHelper vh) { }

        /// <summary>
        /// Image does not override this here, so an Image keeps its size, unlike Unity, where it
        /// resizes to its sprite's native pixel size.
        /// </summary>
        public virtual void SetNativeSize() { }

        public Rect GetPixelAdjustedRect() { return rectTransform.rect; }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }

        // A rough size estimate: each character is 0.6 font sizes wide, each line 1.15 font sizes high.
        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (var line in StripTags(m_Text).Split('\n')) longest = Math.Max(longest, line.Length);
                return longest * m_FontSize * 0.6f;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0f;
                int lines = 0;
                foreach (var line in StripTags(m_Text).Split('\n'))
                    lines += width > 0f ? Math.Max(1, (int)Math.Ceiling(line.Length * m_FontSize * 0.6f / width)) : 1;
                return lines * m_FontSize * 1.15f;
            }
        }

        internal static string StripTags(string s)
        {
            if (string.IsNullOrEmpty(s) || s.IndexOf('<') < 0) return s ?? "";
            return System.Text.RegularExpressions.Regex.Replace(s, "</?(b|i|size|color|material|quad)(=[^>]*)?>", "");
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] Type m_Type;
        [SerializeField] float m_FillAmount = 1f;

        /// <summary>
        /// Setting a sprite leaves mainTexture at the shared white texture, unlike Unity's Image,
        /// which reports the sprite's texture.
        /// </summary>
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Type type { get { return m_Type; } set { m_Type = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }

        public override Texture mainTexture { get { return m_Texture != null ? m_Texture : s_WhiteTexture; } }
    }

    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public VertexHelper(Mesh m) { }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void AddVert(UIVertex v) { m_Verts.Add(v); }

        /// <summary>
        /// uv0 is dropped, since UIVertex here has no texture coordinates.
        /// </summary>
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            var v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            m_Verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        /// <summary>
        /// Leaves the mesh untouched, unlike Unity, which writes the collected vertices and
        /// triangles into it.
        /// </summary>
        public void FillMesh(Mesh mesh) { }
    }

    public class Shadow : UIBehaviour
    {
    }

    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }
    }

    public class GraphicRaycaster : UIBehaviour
    {
    }
}
