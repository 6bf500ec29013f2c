/*
 * Handles the reward panels that show items gained after battle, diamonds, normal items and pets.
 * Each panel has a factory that builds its binder from a fixed constant and the instance ID. Each
 * panel's actions read the instance ID from arr[0], look up the binder through
 * UIHub.instance.GetBinder, and call close or skip on it. This class holds no state: every panel's
 * state is on binders that UIHub returns.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 物品获得
    /// </summary>
    public sealed partial class UIHandler
    {
        #region 战斗物品获得面板
        /// <summary>
        /// Factory for the battle award panel. The constant 163 and the instance ID go unchanged
        /// into the UIBinderAwardBattle constructor.
        /// </summary>
        [UIBinderAtt(UIPanelType.AwardBattle)]
        public UIBinder GetUIData4AwardBattle(int instanceID)
        {
            return new UIBinderAwardBattle(163, instanceID);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.AwardBattle)]
        public void Close_AwardBattle(params object[] arr)
        {
            // arr[0] must be a boxed int holding the instance ID. If no binder exists for it, the
            // action does nothing instead of throwing.
            if (UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]) != null)
            {
                // The binder is looked up again here rather than kept from the test above. Action
                // 1 ends in the binder's own close handler.
                UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]).OnBtnClose();
            }
        }

        /// <summary>
        /// 二连发系统展示时，调用确认结束二连发
        /// </summary>
        [UIActionAtt(3, UIPanelType.AwardBattle)]
        public void MakeSure_AwardBattle(params object[] arr)
        {
            // Action 3 ends the double-shot display the same way as closing: a null-guarded call
            // to OnBtnClose.
            if (UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]) != null)
            {
                UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]).OnBtnClose();
            }

        }

        /// <summary>
        /// 下一场战斗
        /// </summary>
        [UIActionAtt(2, UIPanelType.AwardBattle)]
        public void NextBattle_AwardBattle(params object[] arr)
        {
            // Action 2 also only closes the panel. This handler itself starts no battle.
            if (UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]) != null)
            {
                UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]).OnBtnClose();
            }
        }

        /// <summary>
        /// 播放跳过
        /// </summary>
        [UIActionAtt(4, UIPanelType.AwardBattle)]
        public void SkipAnim_AwardBattle(params object[] arr)
        {
            // Action 4 forwards to OnBtnSkip instead of closing, behind the same null test.
            if (UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]) != null)
            {
                UIHub.instance.GetBinder<UIBinderAwardBattle>((int)arr[0]).OnBtnSkip();
            }
        }
        #endregion 战斗物品获得面板

        #region 钻石数量
        /// <summary>
        /// The diamond panel registers only a binder factory. It has no action handlers here.
        /// </summary>
        [UIBinderAtt(UIPanelType.AwardDiamond)]
        public UIBinder GetUIData4AwardDiamond(int instanceID)
        {
            return new UIBinderAwardDiamond(191, instanceID);
        }
        #endregion 钻石数量

        #region 普通展示物品获得面板
        /// <summary>
        /// Builds the normal award binder with 105 and the instance ID. Actions 1 and 2 both close
        /// it and action 3 skips.
        /// </summary>
        [UIBinderAtt(UIPanelType.AwardNormal)]
        public UIBinder GetUIData4ShowAward(int instanceID)
        {
            return new UIBinderAwardNormal(105, instanceID);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.AwardNormal)]
        public void Close1_AwardNormal(params object[] arr)
        {
            // The binder is fetched once and reused. A null result makes the action do nothing.
            UIBinderAwardNormal binder = UIHub.instance.GetBinder<UIBinderAwardNormal>((int)arr[0]);
            if (binder != null)
            {
                binder.OnBtnClose();
            }

        }
        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(2, UIPanelType.AwardNormal)]
        public void Close2_AwardNormal(params object[] arr)
        {
            // This path makes no null test, so a binder must exist for arr[0]. A null lookup
            // throws NullReferenceException on the call.
            UIBinderAwardNormal binder = UIHub.instance.GetBinder<UIBinderAwardNormal>((int)arr[0]);
            binder.OnBtnClose();
        }
        /// <summary>
        /// 播放跳过
        /// </summary>
        [UIActionAtt(3, UIPanelType.AwardNormal)]
        public void SkipAnim_AwardNormal(params object[] arr)
        {
            UIBinderAwardNormal binder = UIHub.instance.GetBinder<UIBinderAwardNormal>((int)arr[0]);
            // Skip has the same precondition: the binder for arr[0] must be present.
            binder.OnBtnSkip();
        }

        #endregion 普通展示物品获得面板

        #region 普通展示精灵获得面板
        /// <summary>
        /// The pet award panel's factory passes 116 with the instance ID. Its only action is close.
        /// </summary>
        [UIBinderAtt(UIPanelType.AwardNormalPet)]
        public UIBinder GetUIData4AwardNormalPet(int instanceID)
        {
            return new UIBinderAwardNormalPet(116, instanceID);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.AwardNormalPet)]
        public void Close2_AwardNormalPet(params object[] arr)
        {
            // Action 1 needs the binder to exist, since the result is used without a null test.
            UIBinderAwardNormalPet binder = UIHub.instance.GetBinder<UIBinderAwardNormalPet>((int)arr[0]);
            binder.OnBtnClose();
        }
        #endregion 普通展示精灵获得面板
    }
}
