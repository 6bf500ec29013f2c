/*
 * Plays one of three particle effects, picked by index 0, 1 or 2; other indexes play nothing.
 */
using WelriLix.Module.Effect;
using UnityEngine;

namespace WelriLix.Module.Travel
{
  public class Travel_Efx_Cloud : MonoBehaviour
  {
    [SerializeField] Efx_Particle fx_TravelEff1;
    [SerializeField] Efx_Particle fx_TravelEff2;
    [SerializeField] Efx_Particle fx_TravelEff3;

    public void SetEff(int typ)
    {
      if (typ == 0)
      {
        fx_TravelEff1.Play();
      }
      else if (typ == 1)
      {
        fx_TravelEff2.Play();
      }
      else if (typ == 2)
      {
        fx_TravelEff3.Play();
      }
    }
  }
}
