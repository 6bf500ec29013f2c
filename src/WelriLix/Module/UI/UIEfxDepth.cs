/*
 * At Start, sets every active Renderer on this object and its children to the sortingOrder in
 * order.
 */
namespace WelriLix.Module.UI {
	using UnityEngine;



	public class UIEfxDepth : MonoBehaviour	{

		public int order;

		public UIEfxDepth()
		{
		// Do nothing
		}

		void Start() {
			var renderers = GetComponentsInChildren<Renderer> ();
			foreach (var r in renderers) {
				r.sortingOrder = order;
			}
		}
    }
}
