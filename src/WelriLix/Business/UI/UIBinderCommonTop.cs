/*
 * Runs the top bar for the local player. It binds the player UID to Id1, keeps the Id2 health bar
 * in step with the Health stat through a change event, and lists gold and diamond in Id3. All of
 * this setup runs only when PlayerManager.Instance exists, and OnEnd detaches the health handler
 * only if one was attached.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using UnityEngine;
using GameSystem;
using WelriLix.Util.Log;
namespace WelriLix.Business.UI
{
    public class UIBinderCommonTop : UIBinder
    {
        #region 属性
        private float _maxHP;
        /// <summary>
        /// Write-only. The setter reads _maxHP, so _maxHP must be assigned first.
        /// </summary>
        private float _curHP { set { onUpdateProgress(UIPComn.Id2, value, _maxHP); } }

        private Character battleChara;
        private ActorVital hp;
        /// <summary>
        /// Write-only. Each assignment rebinds the Id3 list.
        /// </summary>
        private List<Pair<CurrencyType, int>> _currency
        {
            set {
                onUpdateLst(UIPComn.Id3, value);
            }
        }

        #endregion

        #region 构建


        public UIBinderCommonTop(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }


        #endregion

        #region IUIBinder

        public override void OnStart()
        {
            base.OnStart();
            if (PlayerManager.Instance != null)
            {
                onUpdateSonItem(UIPComn.Id1, PlayerManager.Instance.PlayerUID);

                battleChara = PlayerManager.Instance.player;
                hp = battleChara.Stats.GetStat<ActorVital>(ActorStatType.Health);
                // The handler is subscribed in OnStart and removed in OnEnd.
                hp.OnCurrentValueChange += OnHealthValueChangeCallback;
                var _curencyys = new List<Pair<CurrencyType, int>>();
                _curencyys.Add(new Pair<CurrencyType, int>(CurrencyType.Gold, 0));
                _curencyys.Add(new Pair<CurrencyType, int>(CurrencyType.Diamond, 0));
                _currency = _curencyys;

                // A positive without_iap hides Id4.
                if (PrototypeStorage.Instance.s_shop_setting.without_iap > 0)
                {
                    onUpdateState(UIPComn.Id4, UIStateType.Hide);
                }
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            if (hp != null)
                hp.OnCurrentValueChange -= OnHealthValueChangeCallback;
        }

        #endregion

        #region 方法


        private void OnHealthValueChangeCallback(object sender, StatsChangeEventArgs args)
        {
            UpdateHealthBar();
        }

        //重置血量值
        private void UpdateHealthBar()
        {
            // A maximum of zero or less is skipped, so the bar never gets a maximum that is not
            // positive. For example, StatValue 500 and CurrentValue 200 give a progress of 200 out
            // of 500.
            if (hp.StatValue <= 0)
                return;

            _maxHP = hp.StatValue;
            _curHP = hp.CurrentValue;
        }

        public void CheckDetail()
        {
            // The player's own UID is stored under "CharaInfo_CurCheck" before CharaInfoSocial
            // loads.
            TD.val["CharaInfo_CurCheck"] = PlayerManager.Instance.PlayerUID;
            UIHub.instance.LoadUI(UIPanelType.CharaInfoSocial);
        }
        #endregion
    }
}
