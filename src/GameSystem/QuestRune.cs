/*
 * Rune quest built from a rune_config instead of a task_config. Each parsed condition becomes an
 * objective, and each parsed id/num pair becomes a cost. Its update and completion hooks add
 * rune-specific broadcasts carrying the QuestRune after the base ones.
 */
using System;
using System.Collections.Generic;
using System.Text;

using WelriLix.Util.Notify;

namespace GameSystem
{
    public class QuestRune : Quest
    {
        private int _runeId;
        private int _runeLevel;
        private int _skillId;

        public QuestRune()
            : base()
        {
            Type = QuestType.Rune;
        }

        public int RuneId
        {
            get { return _runeId; }
            set { _runeId = value; }
        }

        public int RuneLevel
        {
            get { return _runeLevel; }
            set { _runeLevel = value; }
        }

        public int SkillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        /// <summary>
        /// This overloads the base InitByPrototype rather than overriding it, so callers must hold
        /// a QuestRune to reach it. Objectives are rebuilt, but Costs is not cleared, so each call
        /// appends to any existing costs.
        /// </summary>
        public void InitByPrototype(rune_config config)
        {
            RuneId = config.id;
            SkillId = config.skillid;

            Objectives.Clear();

            CommonObjective objective = null;
            List<condition> conditions = DataParserHelper.getConditionsFromString(config.condtion);
            for (int i = 0; i < conditions.Count; ++i)
            {
                condition c = conditions[i];
                // Condition ids are cast straight to ENUM_CONDITION, and values are truncated to
                // int.
                objective = QuestManager.CreateObjective((ENUM_CONDITION)(c.id), (int)(c.value));
                Objectives.AddObjective(objective);
            }

            List<id_and_num> idAndNums = DataParserHelper.getIdAndNumsFromString(config.cost);
            for (int i = 0; i < idAndNums.Count; ++i)
            {
                id_and_num idAndNum = idAndNums[i];
                CommonCost cost = GameSystem.ItemSystem.ItemManager.Instance.CreateCost(idAndNum.id, idAndNum.num);
                Costs.AddCost(cost);
            }
        }

        public override void TriggerQuestUpdateCallback()
        {
            base.TriggerQuestUpdateCallback();
            NotifyMgr.Broadcast<QuestRune>("game_rune_quest_update", this);
        }

        public override void TriggerQuestComplete()
        {
            base.TriggerQuestComplete();
            NotifyMgr.Broadcast<QuestRune>("game_rune_quest_complete", this);
        }
    }
}
