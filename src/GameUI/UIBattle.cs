/*
 * Shows and hides the battle screen's fight-boss button in response to notifications and a guide
 * step. A battle-begin notification for a non-boss single-player battle starts a keyed timer that
 * reveals the button about two seconds later. The challenge-boss and game-over notifications and a
 * click on the button all hide it. Every show or hide goes through SetFightBossBtnActive, which
 * first cancels that timer, so a late timer cannot reopen a button that was just hidden. Showing
 * the button fires the guide event, and the guide's condition callback reads the button's
 * visibility.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using UnityEngine.UI;
using WelriLix.Module.Guide;
using WelriLix.Business.UI;
using WelriLix.Util.Timers;

namespace GameUI
{
    public class UIBattle : MonoBehaviour
    {        
        /// <summary>
        /// Set to the most recent instance in Awake.
        /// </summary>
        private static UIBattle uiBattle = null;

        [SerializeField]
        private Button fightBossButton = null;
        [SerializeField]
        private Text FightBossTxt = null;

        // Use this for initialization
        void Awake()
        {
            uiBattle = this;
        }

        void Start()
        {
            // The guide asks TriggerGuideCondition whether this step may run, so the step only
            // proceeds while the button is visible.
            Module_Guide.instance.RegisterEvt("Guide_BattleMain_FightBoss", TriggerGuideCondition);

            // The button stays hidden until a qualifying battle begins; this call also clears any
            // leftover timer under the same key.
            SetFightBossBtnActive(false);
            FightBossTxt.text = DataParserHelper.getMessage(4339);

            WelriLix.Module.UI.UINotifyMgr.Register(OnChallengeBoss, "game_challenge_boss");
            WelriLix.Module.UI.UINotifyMgr.Register(OnGameOverCallback, "game_game_over");
            WelriLix.Module.UI.UINotifyMgr.Register<GameSystem.GameBattleEventArgs>(OnBattleBeginCallback, "game_battle_begin");
        }

        /// <summary>
        /// 有挑战boss的活动开始
        /// </summary>
        private void OnChallengeBoss()
        {
            SetFightBossBtnActive(false);
        }

        /// <summary>
        /// 战斗开始
        /// </summary>
        /// <param name="args"></param>
        private void OnBattleBeginCallback(GameBattleEventArgs args)
        {
            // 不是boss战才开启挑战boss
            if (!args.IsBoss && GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.Singleplay
                && BattleManager.Instance.NextGameMode != GameModeType.ChallengeBoss)
            {
                // Removing an existing watcher first restarts the delay when battles begin back to
                // back, instead of adding a second watcher under the same key.
                if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
                {
                    TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");
                }
                // 2秒之后显示挑战boss按钮
                TimeWatcher.instance.AddWatcher("ui_battle_fightBossButton", 2000, false, delegate
                {
                    SetFightBossBtnActive(true);
                    TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");
                });
            }
        }

        /// <summary>
        /// 设置挑战boss按钮
        /// </summary>
        /// <param name="isActive"></param>
        private void SetFightBossBtnActive( bool isActive )
        {
            // Cancelling the pending reveal here lets each hide path win over a timer that is
            // still counting down.
            if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
            {
                TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");
            }
            if (fightBossButton != null)
            {
                fightBossButton.gameObject.SetActive(isActive);
                // 显示时触发挑战boss按钮显示事件
                if (isActive)
                {
                    Module_Guide.instance.TriggerEvt("Guide_BattleMain_FightBoss");
                }
            }
        }

        // 引导挑战boss的条件
        private bool TriggerGuideCondition()
        {
            return fightBossButton != null && fightBossButton.gameObject.activeSelf;
        }

        public void OnClickFightBoss()
        {
            // The guide step is advanced before the boss fight is started and the button hidden.
            Module_Guide.instance.GoNext(UIPanelType.BattleMain.ToString(), "ButtonFightBoss");

            GameModeSingleplay.Instance.FightBoss();
            SetFightBossBtnActive(false);
        }

        /// <summary>
        /// 游戏结束
        /// </summary>
        private void OnGameOverCallback()
        {
            SetFightBossBtnActive(false);
        }

        void OnDestroy()
        {
            WelriLix.Module.UI.UINotifyMgr.Remove<GameSystem.GameBattleEventArgs>(OnBattleBeginCallback);
            WelriLix.Module.UI.UINotifyMgr.Remove(OnChallengeBoss);
            WelriLix.Module.UI.UINotifyMgr.Remove(OnGameOverCallback);
        }
    }
}
