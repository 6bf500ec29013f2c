/*
 * Moves the attached RectTransform with a pointer drag. Each movement of the pointer is scaled by
 * UIAdaptScreen's scale value and added to the anchored position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace WelriLix.Module.UI
{
	public class UIDragHelper : MonoBehaviour,IDragHandler,IEndDragHandler,IDropHandler
	{
		/// <summary>
		/// (-1,-1) means no drag is in progress. OnEndDrag restores it, so the next drag does not
		/// jump.
		/// </summary>
		private Vector2 curDragPos = new Vector2(-1,-1);
		private Vector2 newDragPos;
		#region implemented abstract members of UIBehaviour

		void Start ()
		{

		}
		public void OnDrag (PointerEventData eventData)
		{
			newDragPos = eventData.position;
			// The first event of a drag only records the start point, so nothing moves yet.
			if (curDragPos == new Vector2 (-1, -1)) {
				curDragPos = newDragPos;
			}

			if (curDragPos != newDragPos) {
				Vector2 dltaToMove = newDragPos - curDragPos;
				dltaToMove *= UIAdaptScreen.instance.GetScaleValue ();
				GetComponent<RectTransform> ().anchoredPosition += dltaToMove;
				curDragPos = newDragPos;
			}
		}

		public void OnEndDrag (PointerEventData eventData)
		{
			curDragPos = new Vector2 (-1, -1);
		}

		public void OnDrop (PointerEventData eventData)
		{
		}
		#endregion



	}
}
