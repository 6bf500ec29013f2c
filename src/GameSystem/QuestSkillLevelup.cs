/*
 * Skill level-up quest built from a skill_unlock_config. It records the skill, level, rebirth and
 * class. A positive unlock level and rebirth become level and rebirth objectives, and a positive
 * cost becomes a gold cost. Its update and completion hooks add skill-specific broadcasts after
 * the base ones.
 */
using System;

using WelriLix.Util.Notify;

namespace GameSystem
{
    public class QuestSkillLevelup : Quest
    {
        private int _skillId;
        private int _level;
        private int _rebirth;
        private CharacterClassType _classType;

        public QuestSkillLevelup()
            :base()
        {
            Type = QuestType.Skill;
        }

        public int SkillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        public int SkillLevel
        {
            get { return _level; }
            set { _level = value; }
        }

        public int Rebirth
        {
            get { return _rebirth; }

            set { _rebirth = value; }
        }

        public CharacterClassType ClassType
        {
            get { return _classType; }
            set { _classType = value; }
        }

        /// <summary>
        /// Each requirement is optional: a config with unlock_level, reborn and cost all zero
        /// leaves no objectives and adds no cost. Objectives are cleared first, while Costs is only
        /// appended to.
        /// </summary>
        public void InitByPrototype(skill_unlock_config config)
        {
            SkillId = config.skill_id;
            SkillLevel = config.skill_level;
            this.Rebirth = config.reborn;
            // career is cast directly to CharacterClassType.
            ClassType = (CharacterClassType)config.career;

            Objectives.Clear();

            CommonObjective objective = null;
            if (config.unlock_level > 0)
            {
                objective = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_LEVEL, config.unlock_level);
                Objectives.AddObjective(objective);
            }

            if(config.reborn > 0)
            {
                objective = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_REBORN, config.reborn);
                Objectives.AddObjective(objective);
            }

            if (config.cost > 0)
            {
                CommonCost cost = GameSystem.ItemSystem.ItemManager.Instance.CreateCost(ENUM_COST.ENUM_COST_GOLD, config.cost);
                Costs.AddCost(cost);
            }
        }

        public override void TriggerQuestUpdateCallback()
        {
            base.TriggerQuestUpdateCallback();
            NotifyMgr.Broadcast<QuestSkillLevelup>("game_skill_quest_update", this);
        }

        public override void TriggerQuestComplete()
        {
            base.TriggerQuestComplete();
            NotifyMgr.Broadcast<QuestSkillLevelup>("game_skill_quest_complete", this);
        }
    }
}
