// Stand-in for the Unity engine: Canvas, UIVertex, ICanvasRaycastFilter and RectTransformUtility (UI layout state, nothing is drawn).
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>
    /// Declares none of Unity's Canvas properties, such as renderMode or sortingOrder.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;

        public static UIVertex simpleVert
        {
            get { return new UIVertex { position = Vector3.zero, color = new Color32(255, 255, 255, 255) }; }
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            return rect.rect.Contains((Vector2)rect.InverseTransformPoint(world));
        }
    }
}
