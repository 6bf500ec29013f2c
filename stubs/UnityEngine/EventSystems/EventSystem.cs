// Stand-in for the Unity engine: the UI event handler interfaces and event data; the headless `click` command raises them.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class BaseEventData
    {
        internal BaseEventData() { }
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// Only Left and Right exist here; Unity's InputButton also has Middle.
        /// </summary>
        internal enum InputButton
        {
            Left = 0,
            Right = 1
        }

        /// <summary>
        /// Unlike Unity's constructor, no EventSystem is passed, and the data holds only position,
        /// delta and button.
        /// </summary>
        internal PointerEventData() { }

        public Vector2 position { get; internal set; }

        public Vector2 delta { get; internal set; }

        internal InputButton button { get; set; }
    }

    // Sends an event to the handlers on an object, as the UI event system does.
    internal static class ExecuteEvents
    {
        internal delegate void EventFunction<T1>(T1 handler, PointerEventData eventData);

        internal static bool Execute<T>(GameObject target, PointerEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (!Object.Alive(target)) return false;
            var handlers = new List<T>();
            foreach (var c in target.GetComponents<T>())
            {
                var b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                handlers.Add(c);
            }
            foreach (var h in handlers)
            {
                try { functor(h, eventData); }
                catch (System.Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        internal static GameObject ExecuteHierarchy<T>(GameObject root, PointerEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }

        internal static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                foreach (var c in t.gameObject.GetComponents<T>())
                {
                    var b = c as Behaviour;
                    if (b == null || b.isActiveAndEnabled) return t.gameObject;
                }
            }
            return null;
        }

        internal static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter(e);
        internal static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, e) => h.OnPointerExit(e);
        internal static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown(e);
        internal static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp(e);
        internal static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick(e);
    }
}
