/*
 * Serializable settings: an animation state type, a group filter, object animations and a notify
 * delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
  [System.Serializable]
  public class UIStateObj
  {
    public UIStateType animType;
    public int group_filter = 0;
    public List<UIObjAnim> objAnimList;
    public float finishNotifyTime = 0.5f;
  }

}
