/*
 * When the externally set trigger flag is on, starts the bag animation once for this object's
 * RectTransform.
 */
using UnityEngine;

namespace WelriLix.Module.UI
{
  public class UIAnimMoveTrigger : MonoBehaviour
  {
    public bool trigger = false;

    // Update is called once per frame
    void Update()
    {
      if (trigger)
      {
        UIAnimMoveBag.Play(gameObject.GetComponent<RectTransform>());
        trigger = false;
      }
    }
  }
}
