/*
 * Static lookups over the prototype tables: one finds a skill-unlock row id from a skill id and
 * level, the other finds a skill row by its id. The MonoBehaviour hooks are empty.
 */
using UnityEngine;

public class UIFeatureChara_Skill : MonoBehaviour {


	void Start()
	{

	}
    void Update()
	{
	}

    /// <summary>
    /// Scans every unlock row in dictionary enumeration order and returns the id of the first row
    /// matching both skill and level; returns -1 when no row matches.
    /// </summary>
    public static int GetSkillUnLockConfigId(int skillid, int level)
    {
        skill_unlock_config skillUnLockConfig = new skill_unlock_config();
        foreach (skill_unlock_config config in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
        {
            if (config.skill_id == skillid && config.skill_level == level)
            {
                skillUnLockConfig = config;
                return skillUnLockConfig.id;
            }
        }
        return -1;
    }

    /// <summary>
    /// Linear scan comparing each row's id field rather than a dictionary key lookup; returns null
    /// when no row has that id.
    /// </summary>
    public static skill_config GetSkillBySkillId(int SkillId)
    {
        foreach (skill_config config in PrototypeStorage.Instance.dict_skill_config.Values)
        {
            if (config.id == SkillId)
            {
                return config;
            }
        }
        return null;
    }
}
