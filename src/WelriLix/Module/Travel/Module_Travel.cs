/*
 * Keeps the most recently awakened instance as a scene-wide access point and passes effect-type
 * requests on to its cloud effect.
 */
using UnityEngine;

namespace WelriLix.Module.Travel
{
  public class Module_Travel : MonoBehaviour
  {
    /// <summary>
    /// Logs an error but still returns null before any Awake has run.
    /// </summary>
    public static Module_Travel instance
    {
      get
      {
        if (_instance == null)
        {
          Debug.LogError("====== WelriLix / Module / Travel ===> no travel module set!");
        }
        return _instance;
      }
    }
    static Module_Travel _instance;

    [SerializeField] Travel_Efx_Cloud efx_Cloud;

    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
      _instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only 0, 1 and 2 reach the cloud effect; any other value does nothing.
    /// </summary>
    public void SetEff(int typ)
    {
      if (typ == 0)
      {
        efx_Cloud.SetEff(0);
      }
      else if (typ == 1)
      {
        efx_Cloud.SetEff(1);
      }
      else if (typ == 2)
      {
        efx_Cloud.SetEff(2);
      }
    }
  }
}
