/*
 * Keeps every open rebirth panel's quest display current. The add method subscribes a Quest
 * handler to "game_quest_update" and the remove method takes it off again. Each notification then
 * fans out to all open CharaReborn binders.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix;
using WelriLix.Business.UI;


namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CharaReborn()
        {
            // The handler takes a Quest, so the generic Register overload with Quest as the type
            // argument is used.
            UINotifyMgr.Register<Quest>(UpdateQuest_CharaReborn, "game_quest_update");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CharaReborn()
        {
            // Removal uses the same method group and type argument as the registration above.
            UINotifyMgr.Remove<Quest>(UpdateQuest_CharaReborn);
        }

        /// <summary>
        /// 任务信息变化
        /// </summary>
        void UpdateQuest_CharaReborn(Quest q)
        {
            // The Quest passed in is not handed on. Every open CharaReborn binder runs
            // UpdateQuests with no argument, whichever quest changed.
            UIHub.instance.GetBinders<UIBinderCharaReborn>(UIPanelType.CharaReborn).ForEach(i => { i.UpdateQuests(); });
        }
    }
}
