/*
 * Serializable data holding a style number and a list of GameObjects.
 */
namespace WelriLix.Module.UI {
	using System.Collections.Generic;
	using UnityEngine;

	[System.Serializable]
	public class DynamicTxtConState {
		public int style;
		public List<GameObject> elements;
	}
}
