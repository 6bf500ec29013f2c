/*
 * Looks up boss and skill configs in PrototypeStorage by id and turns a boss's comma-separated
 * skills text into a list of skill configs, giving null or an empty list when an id is unknown.
 */
using System;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    public static class UIFeatureBoss
    {
        /// <summary>
        /// 通过BossInstanceids获取Bossconfig
        /// </summary>
        public static boss_config GetBossConfigByBossInstanceId(int id)
        {
            boss_config config = new boss_config();
            if (PrototypeStorage.Instance.dict_boss_config.ContainsKey(id))
            {
                return PrototypeStorage.Instance.dict_boss_config[id];
            }
            return null;
        }

        /// <summary>
        /// 通过Bossconfig获取BossSkill
        /// </summary>
        public static List<skill_config> GetBossSkillListByBossInstanceId(int id)
        {
            boss_config config = GetBossConfigByBossInstanceId(id);
            List< skill_config > boss_skill_list = new List< skill_config >();

            // An absent config or empty skills text yields an empty list, not null.
            if (config != null && config.skills != string.Empty && config.skills != null)
            {
                string[] boss_skill_array = config.skills.Split(new char[] { ',' });
                for (int i = 0; i < boss_skill_array.Length; i++)
                {
                    //去除那四个 （）
                    boss_skill_array[i] = boss_skill_array[i].Replace("(", string.Empty);
                    // Parentheses are stripped from each piece, so text like (101,102) gives 101
                    // and 102. Empty pieces are skipped, unknown ids are dropped, and a
                    // non-numeric piece makes int.Parse throw.
                    boss_skill_array[i] = boss_skill_array[i].Replace(")", string.Empty);
                    if (boss_skill_array[i] != string.Empty)
                    {
                        skill_config skill_config_t = GetSkillConfigBySkillId(int.Parse(boss_skill_array[i]));
                        if(skill_config_t != null)
                        {
                            boss_skill_list.Add(skill_config_t);
                        }
                    }
                }
            }

            return boss_skill_list;
        }

        /// <summary>
        /// 通过BossSkillids获取Skillconfig
        /// </summary>
        public static skill_config GetSkillConfigBySkillId(int id)
        {
            boss_config config = new boss_config();
            // Returns null for an unknown id instead of throwing.
            if (PrototypeStorage.Instance.dict_skill_config.ContainsKey(id))
            {
                return PrototypeStorage.Instance.dict_skill_config[id];
            }
            return null;
        }
    }
}
