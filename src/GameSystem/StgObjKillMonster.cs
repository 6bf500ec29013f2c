/*
 * Counts monsters killed by player-aligned casters and completes when the count reaches the amount
 * passed to the constructor. It unsubscribes from the kill event on completion.
 */
using System;
using UnityEngine;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class StgObjKillMonster : StageObjective, IStgObjCollect
    {
        public StgObjKillMonster(int totalAmount)
        {
            Progress = 0;
            CompleteValue = totalAmount;
            ActorManager.Instance.OnCharacterKilled += new EventHandler<DamageEventArgs>(OnMonsterKilled);
        }

        public override void UpdateProgress()
        {
            base.UpdateProgress();
            TriggerObjectiveUpdate();
            // With a total of 5, the update that sees Progress 5 completes the objective; any
            // larger value completes it too.
            if (Progress >= CompleteValue)
                CompleteProgress();
        }

        public override void CompleteProgress()
        {
            base.CompleteProgress();
            TriggerObjectiveComplete();

            // Unsubscribing stops later kills from counting.
            ActorManager.Instance.OnCharacterKilled -= OnMonsterKilled;
        }

        private void OnMonsterKilled(System.Object sender, DamageEventArgs args)
        {
            Monster mon = args.DamageTarget as Monster;
            if (mon != null && args.damage.SourceSkill.Caster.ActorAlignment == Alignment.Player) Progress += 1;
        }
    }
}
