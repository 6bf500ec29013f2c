/*
 * Skill quest collection that creates QuestSkillLevelup entries from skill_unlock_config. It looks
 * up the level-up quest for the current level and rebirth of a skill.
 */
namespace GameSystem
{
    public class SkillQuests : QuestCollection
    {
        public SkillQuests() { }

        public QuestSkillLevelup AddQuestByPrototype(skill_unlock_config config)
        {
            QuestSkillLevelup q = new QuestSkillLevelup();
            q.InitByPrototype(config);
            Quests.Add(q);
            return q;
        }

        public QuestSkillLevelup GetQuest(int skillId, int level, int rebirth)
        {
            QuestSkillLevelup q = null;
            for(int i = 0; i < Quests.Count; i++)
            {
                q = Quests[i] as QuestSkillLevelup;
                if (q != null)
                {
                    if (q.SkillId != skillId)
                    {
                        continue;
                    }

                    if (q.SkillLevel != level + 1)  // level + 1, 因为需要获取下一次升级任务
                    {
                        continue;
                    }

                    // Quests that need more rebirths than given are skipped. For skill level 3 and
                    // rebirth 1, the first quest in list order with SkillLevel 4 and Rebirth 0 or
                    // 1 is returned.
                    if(q.Rebirth > rebirth)
                    {
                        continue;
                    }

                    return q;
                }
            }

            return null;
        }
    }
}
