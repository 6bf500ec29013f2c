// Stand-in for the Spine runtime: the UI skeleton component, drawing nothing.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        AnimationState state;

        public AnimationState AnimationState
        {
            get
            {
                if (state == null)
                {
                    state = new AnimationState();
                }
                return state;
            }
        }
    }
}
