/*
 * A MaskableGraphic that draws no visible area. Its four vertices span the pixel-adjusted rect,
 * which lets it take part in UI raycasting by its rect.
 */
namespace WelriLix.Module.UI {
	using UnityEngine;
	using UnityEngine.UI;
	
	public class UIGraphicCollider : MaskableGraphic
	{
		[SerializeField]
		public override Texture mainTexture
		{
			get
			{
				return s_WhiteTexture;
			}
		}
		
		public override void SetNativeSize()
		{
		}
		
		protected override void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
			
			Rect r = GetPixelAdjustedRect();
			var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
			
			Color32 color32 = color;
			vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(1f, 0f));
			
			// These triangles repeat vertex 0, so they cover no area and nothing is drawn.
			vh.AddTriangle(0, 0, 0);
			vh.AddTriangle(0, 0, 0);
		}
	}
}
