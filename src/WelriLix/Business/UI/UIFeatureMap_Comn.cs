/*
 * Looks up stage names in the stage config table, either by map progress or by stage id.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Module;

using GameUI;
using GameSystem;
using WelriLix.Business.UI;

namespace WelriLix.Business.UI
{
	public static class UIFeatureMap_Comn
	{
        static UIFeatureMap_Comn()
        {
        }

        /// <summary>
        /// 根据地图节点获取地图名称
        /// </summary>
        public static string GetStageNameByProgress( int progress )
        {
            // Returns the name of the first config whose progress matches, in dictionary
            // enumeration order, or an empty string when none matches.
            string stageName = string.Empty;

            foreach ( var item in PrototypeStorage.Instance.dict_stage_config.Values )
            {
                if ( item.progress == progress )
                {
                    stageName = item.name;
                    break;
                }
            }
            return stageName;
        }

        /// <summary>
        /// 根据关卡ID获取关卡名称
        /// </summary>
        public static string GetStageDesc(GameSystem.GameModeType gameMode, int stageId )
        {
            var stageName = string.Empty;

            // Matches on the config's id field rather than the dictionary key. A missing config or
            // a null name both become an empty string.
            var target_stage_config =
                PrototypeStorage.Instance.dict_stage_config.Where(i => i.Value.id == stageId)
                .Select(i => i.Value)
                .FirstOrDefault();

            stageName = (target_stage_config != null ? target_stage_config.name : null) ?? string.Empty ;

            return stageName;
        }
	}
}
