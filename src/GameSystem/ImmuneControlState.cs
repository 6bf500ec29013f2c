/*
 * Control-immunity state. On begin, after the base bookkeeping, it strips buff-sourced modifiers
 * from the parent character's MoveSpeed and AttackSpeed attributes.
 */
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class ImmuneControlState : CharacterState
    {
        public ImmuneControlState()
            : base()
        {

        }
        public override CharacterStateType StateType
        {
            get { return CharacterStateType.ImmuneControl; }
        }
        public override void BeginState()
        {
            base.BeginState();
            // Only modifiers whose source is Buff are removed from these two attributes; other
            // sources and other stats are untouched.
            RemoveStatMod(ActorStatType.MoveSpeed);
            RemoveStatMod(ActorStatType.AttackSpeed);
            Buff buff = null;

            for (int i = 0; i < ParentChara.Buffs.Count; ++i)
            {
                buff = ParentChara.Buffs.Buffs[i];
            }
        }

        private void RemoveStatMod(ActorStatType type)
        {
            var stat = ParentChara.Stats.GetStat<ActorAttribute>(type);
            stat.RemoveModsBySource(StatModifierSource.Buff, false);
            
        }

        
    }
}
