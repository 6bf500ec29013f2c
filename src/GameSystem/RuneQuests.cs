/*
 * Rune quest collection that creates QuestRune entries from rune_config. It finds an entry by rune
 * id and level, skipping list entries that are not QuestRune.
 */
namespace GameSystem
{
    public class RuneQuests : QuestCollection
    {
        public RuneQuests() { }

        public QuestRune AddQuestByPrototype(rune_config config)
        {
            QuestRune q = new QuestRune();
            q.InitByPrototype(config);
            Quests.Add(q);
            return q;
        }

        /// <summary>
        /// Returns the first match in list order, or null when nothing matches.
        /// </summary>
        public QuestRune GetQuest(int runeId, int level)
        {
            QuestRune q = null;
            for (int i = 0; i < Quests.Count; i++)
            {
                q = Quests[i] as QuestRune;
                if (q != null)
                {
                    if (q.RuneId != runeId)
                    {
                        continue;
                    }

                    if (q.RuneLevel != level)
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
