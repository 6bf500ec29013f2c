/*
 * Declares an empty class with only a default constructor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace WelriLix.Module.UI
{
	public class UIDepthCtrl
	{
		public UIDepthCtrl ()
		{
		}
	}
}
