/*
 * Plain data record for one guild tech entry, filled by UIBinderGuildFn_ScienceMain and read by
 * UIBinderItemGuildScienceDetail; the -1 and empty defaults stay wherever a branch leaves a field
 * unset.
 */
namespace WelriLix.Business.UI
{
    public class MyGduildScienceSKill
    {
        public int limit_level;
        public int proto_config_id;
        public int skill_id = -1;
        public int skill_level = -1;
        public int skill_cost = -1;
        public string skill_name = string.Empty;
        public string skill_icon_name = string.Empty;
        public string text_effect = string.Empty;
        public string text_next_condition = string.Empty;
        public Guild_Tech_State state = Guild_Tech_State.CANT_UNLOCK;
    }
}
