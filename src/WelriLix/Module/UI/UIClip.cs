/*
 * Shows or hides every UIHolder registered in UILinker, depending on whether its rectangle lies
 * wholly outside the reference resolution of the CanvasScaler on UIAdaptScreen. DoClip runs the
 * test, setEnable can switch clipping off, and the resolution is read once and cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
	public class UIClip
	{
		/// <summary>
		/// Cleared by setEnable(false), or when resolution is read while no UIAdaptScreen exists;
		/// DoClip then does nothing.
		/// </summary>
		private static bool _enable = true;
		private static Vector2 _resolution = Vector2.zero;
		public static Vector2 resolution
		{
			get
			{
				// Zero means the value has not been read yet, so the lookup repeats until a
				// UIAdaptScreen exists.
				if(_resolution == Vector2.zero)
				{
					if(UIAdaptScreen.instance != null)
					{
						_resolution = UIAdaptScreen.instance.gameObject.GetComponent<CanvasScaler>().referenceResolution;
					}
					else
					{
						_enable = false;
					}
				}
				return _resolution;
			}
		}
		public static void setEnable(bool b)
		{
			_enable = b;
			// Turning clipping off marks every holder as in screen, so none stays hidden.
			if(!b)
			{
				foreach(UIHolder uiholder in UILinker.instance.uiHolderDict.Values)
				{
					uiholder.SetInScreen(true);
				}
			}
		}
		public static void DoClip()
		{
			if(!_enable)
			{
				return;
			}
			if(UIAdaptScreen.instance == null)
			{
				return;
			}


			foreach(UIHolder uiholder in UILinker.instance.uiHolderDict.Values)
			{
                if(uiholder != null)
                { 
                    RectTransform transform = uiholder.rectTransform;
				    #region boundary4RectTransform
				    // GetWorldCorners fills the corners in the order bottom-left, top-left,
				    // top-right, bottom-right.
				    Vector3[] fourCornors= new Vector3[4];
				    transform.GetWorldCorners(fourCornors);
				    float fixRate = UIAdaptScreen.instance.GetFixRate4TransformUICamera();
				    
				    bool inscreen = true;
				    // A holder counts as off screen only when it lies wholly past one edge, with
				    // the screen centred on the origin. With a width of 1280, a scaled right edge
				    // at -700 is past -640, so the holder is hidden.
				    if(fourCornors[2].x * fixRate < -resolution.x/2 ||
				       fourCornors[1].x * fixRate > resolution.x / 2 ||
				       fourCornors[2].y * fixRate < -resolution.y / 2 ||
				       fourCornors[3].y * fixRate > resolution.y / 2)
				    {
					    inscreen = false;
				    }
				    else
				    {
					    inscreen = true;
				    }
				    #endregion
				    uiholder.SetInScreen(inscreen);
                }
			}
		}
		public UIClip()
		{
		}
	}


}
