/*
 * Behaviour that puts the buff owner into the Stun state on perform and removes it on stop. Owners
 * immune to control or invincible are not stunned; the behaviour reports itself finished at once
 * instead.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 眩晕行为
    /// </summary>
    public class StunBehaviour : BuffBehaviour
    {
        public override void DoPerform()
        {
            base.DoPerform();
            if(ParentBuff.Owner.CharaStates.HasState(CharacterStateType.ImmuneControl) || ParentBuff.Owner.CharaStates.HasState(CharacterStateType.Invincible))
            {
                TriggerBehaviourFinishEvent();
                return;
            }

            ParentBuff.Owner.CharaStates.AddState(CharacterStateType.Stun);
        }

        public override void StopBehaviour()
        {
            // Removes Stun before the base stop runs, whether or not this perform added it.
            ParentBuff.Owner.CharaStates.RemoveState(CharacterStateType.Stun, false);
            base.StopBehaviour();
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
        }
    }
}
