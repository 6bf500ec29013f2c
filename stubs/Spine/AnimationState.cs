// Stand-in for the Spine runtime: an animation state that records which animation each track plays.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public readonly Dictionary<int, string> tracks = new Dictionary<int, string>();

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            tracks[trackIndex] = animationName;
        }
    }
}
