/*
 * Passes a RectTransform to the assigned shared animator; does nothing while none is set.
 */
using UnityEngine;

namespace WelriLix.Module.UI
{
  public class UIAnimMoveBag
  {
    public static UIAnimCloneAndMove _instance = null;
    public static void Play(RectTransform rt)
    {
      if (_instance != null)
      {
        _instance.AddItem(rt);
      }
    }
  }
}
