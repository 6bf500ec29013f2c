/*
 * Adds itself to a GameObject and turns EventSystem pointer and selection callbacks into simple
 * delegates. Each callback receives only the listener's GameObject, and the event data is ignored.
 * Callers get the component through Get and assign handlers such as onClick. The callbacks fire
 * only when an EventSystem routes those events to this object.
 */
namespace WelriLix.Module.UI {
	using UnityEngine;
	using UnityEngine.EventSystems;

	// A lighter listener, without pressed and drag
	public class UIEventListener : MonoBehaviour,
	IEventSystemHandler,
	IPointerEnterHandler, IPointerExitHandler,
	IPointerDownHandler, IPointerUpHandler,
	IPointerClickHandler,
	IUpdateSelectedHandler, ISelectHandler {

	    public delegate void VoidDelegate(GameObject go);
		public delegate void BoolDelegate(GameObject go, bool state);
		public delegate void FloatDelegate(GameObject go, float delta);
		public delegate void VectorDelegate(GameObject go, Vector2 delta);
		public delegate void ObjectDelegate(GameObject go, GameObject obj);
		public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

		public VoidDelegate onClick;
		public VoidDelegate onDown;
		public VoidDelegate onEnter;
		public VoidDelegate onExit;
		public VoidDelegate onUp;
		public VoidDelegate onSelect;
		public VoidDelegate onUpdateSelect;

		/// <summary>
		/// Returns the existing listener or adds one, so repeated calls share one component.
		/// Assigning a handler with = replaces whatever an earlier caller assigned.
		/// </summary>
		public static UIEventListener Get (GameObject go)
		{
			UIEventListener listener = go.GetComponent<UIEventListener>();
			if (listener == null) listener = go.AddComponent<UIEventListener>();
			return listener;
		}

		public void OnPointerClick (PointerEventData eventData) { 
			if (onClick != null) onClick(gameObject); 
		}

		public void OnPointerDown (PointerEventData eventData) {
			if (onDown != null) onDown(gameObject); 
		}

		public void OnPointerEnter (PointerEventData eventData) { 
			if (onEnter != null) onEnter(gameObject); 
		}

		public void OnPointerExit (PointerEventData eventData) { 
			if (onExit != null) onExit(gameObject); 
		}

		public void OnPointerUp (PointerEventData eventData) { 
			if (onUp != null) onUp(gameObject); 
		}

		public void OnSelect (BaseEventData eventData) { 
			if (onSelect != null) onSelect(gameObject); 
		}

		/// <summary>
		/// The EventSystem sends this every frame while the object is selected, so onUpdateSelect
		/// runs once per frame and not just once.
		/// </summary>
		public void OnUpdateSelected (BaseEventData eventData) { 
			if (onUpdateSelect != null) onUpdateSelect(gameObject); 
		}

	}

}
