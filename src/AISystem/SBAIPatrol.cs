/*
 * An animator state behaviour that, on every state update, takes the Actor on the animator's
 * object and, when that character's AI is an AI_Normal, runs its patrol step; any other frame is
 * skipped.
 */
using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI animator state that runs AI_Normal.UpdatePatrol every frame.
    /// </summary>
    public class SBAIPatrol : StateMachineBehaviour
    {
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Actor actor = animator.GetComponent<Actor>();
            AI_Normal ai = actor != null && actor.Chara != null ? actor.Chara.AI as AI_Normal : null;
            if (ai != null)
            {
                ai.UpdatePatrol();
            }
        }
    }
}
