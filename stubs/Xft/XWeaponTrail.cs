// Stand-in for the X-WeaponTrail plug-in: a weapon trail component that draws nothing.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
        public void Init()
        {
        }
    }
}
