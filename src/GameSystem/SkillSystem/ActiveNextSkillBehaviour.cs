/*
 * Switches on a configured follow-up skill when performed. It marks the parent skill's NextSkill
 * active if its id matches, broadcasts "game_player_active_next_skill" when the caster is the
 * local player, and, if ActiveTime is positive, arms the skill with NextSkillId in the caster's
 * active equip bag through ActiveNextSkill. The three parameters round-trip through asset int
 * slots 0 and 1 and float slot 0. DoPerform raises the finish event in the same call.
 */
using WelriLix.Util.Notify;
using UnityEngine;
using WelriLix.Util;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class ActiveNextSkillBehaviour : SkillBehaviour
    {
        private int _nextSkillId;
        private float _activeTime;
        private int _castCount;


        public Utility.JobSystem.Job nextJob = null;
        public int NextSkillCastedCount = 0;

        public ActiveNextSkillBehaviour()
        {
        }

        [GameParameter("Skill")]
        public int NextSkillId
        {
            set
            {
                _nextSkillId = value;
            }
            get
            {
                return _nextSkillId;
            }
        }

        [GameParameter("Skill")]
        public float ActiveTime
        {
            set
            {
                _activeTime = value;
            }
            get
            {
                return _activeTime;
            }
        }

        [GameParameter("Skill")]
        public int CastCount
        {
            get
            {
                return _castCount;
            }
            set
            {
                _castCount = value;
            }
        }

        /// <summary>
        /// Slot layout is int 0 = NextSkillId, int 1 = CastCount, float 0 = ActiveTime, and it must
        /// stay identical to MakeAsset or saved values land in the wrong fields.
        /// </summary>
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);

            NextSkillId = asset.GetParamInt(0);
            CastCount = asset.GetParamInt(1);
            ActiveTime = asset.GetParamFloat(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, NextSkillId);
            asset.SetParamInt(1, CastCount);
            asset.SetParamFloat(0, ActiveTime);
            return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            // Marks NextSkill active only when its id equals the configured follow-up id.
            if (ParentSkill.NextSkill != null && ParentSkill.NextSkill.Id == NextSkillId)
            {
                ParentSkill.NextSkill.IsActive = true;

                ParentSkill.Caster = ParentSkill.Caster;                
            }

            // The null check lets this run where no PlayerManager exists; the broadcast goes out
            // only for skills cast by the player character.
            if (PlayerManager.Instance != null && ParentSkill.Caster == PlayerManager.Instance.player)
            {
                NotifyMgr.Broadcast<Skill>("game_player_active_next_skill", ParentSkill);
            }

            // With ActiveTime 0 or negative the follow-up is never armed, even if the NextSkill
            // flag above was set; for example 0 skips the bag lookup entirely.
            if (ActiveTime > 0f)
            {
                // This lookup uses NextSkillId in the caster's bag and does not depend on
                // ParentSkill.NextSkill, so it runs even when the id check above failed.
                var nextSkill = ParentSkill.Caster.SkillMgr.activeEquipBag.GetSkillById(NextSkillId);
                if (nextSkill != null)
                {
                    // The caster is copied over before ActiveNextSkill so the armed skill acts for
                    // the same character as the parent skill.
                    nextSkill.Caster = ParentSkill.Caster;
                    nextSkill.ActiveNextSkill(ActiveTime, CastCount);
                }
            }
            
            TriggerBehaviourFinishEvent();
        }
    }
}
