/*
 * Builds the settings panel. OnStart fills label and text slots from messages and loads the saved
 * music and sound volumes into the sliders. It loads the two notification toggles only when
 * s_shop_setting.approve_version is above 0. The slider and toggle handlers write changes straight
 * back through Feature_Settings, and the toggle writes use the same approve_version check, so with
 * approve_version 0 the toggles neither load nor save.
 */
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderSetting : UIBinder
    {
        public UIBinderSetting(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
     
        string _account { set { onUpdateTxt.Invoke(1, value); } }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateName.Invoke(6, DataParserHelper.getMessage(4609));
            onUpdateName.Invoke(12, DataParserHelper.getMessage(4608));
            onUpdateName.Invoke(13, DataParserHelper.getMessage(4607));
            onUpdateTxt.Invoke(7, DataParserHelper.getMessage(4601));
            onUpdateTxt.Invoke(8, DataParserHelper.getMessage(4602));
            onUpdateTxt.Invoke(9, DataParserHelper.getMessage(4603));
            onUpdateTxt.Invoke(10, DataParserHelper.getMessage(4604));
            onUpdateTxt.Invoke(11, DataParserHelper.getMessage(4606));
            _account = DataParserHelper.getMessage(4605);
            // The sliders start from the stored values.
            _slideMusicVolume = Feature_Settings.GetSettingMusicVolume();
            _slideSFXVolume = Feature_Settings.GetSettingSFXVolume();

            // With approve_version 0 or below, the toggle slots keep whatever state the panel
            // already had.
            if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                _toggleFullPackageNotify = Feature_Settings.GetSettingBagfull();
                _toggleBeenPlounderNotify = Feature_Settings.GetSettingRob();
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        float _slideMusicVolume { set { onUpdateSlider.Invoke(2, value); } }
        float _slideSFXVolume { set { onUpdateSlider.Invoke(3, value); } }
        bool _toggleFullPackageNotify { set { onUpdateToggle.Invoke(4, value); } }
        bool _toggleBeenPlounderNotify { set { onUpdateToggle.Invoke(5, value); } }
        UIStateType _signoutButtonState { set { onUpdateState.Invoke(6, value); } }

#region Click Event

        public void OnBindWeixinClick()
        {

        }
        public void OnBindQQClick()
        {

        }

        public void OnSignOutClick()
        {
            GameEntry.instance.ExitGameState(GameState.Lobby);
        }
        /// <summary>
        /// 滑动条改变音量值方法
        /// </summary>
        /// <param name="volume"></param>
        public void slideMusicVolumeChanged(float volume)
        {
            // Each slider change is saved at once, with no batching or range check here.
            Feature_Settings.SetSettinggMusicVolume(volume);
        }

        public void slideSFXVolumeChanged(float volume)
        {
            Feature_Settings.SetSettingSFXVolume(volume);
        }
        
        public void togFullBagNotifyChanged(bool isSelected)
        {
           // Same gate as in OnStart: toggling saves nothing when approve_version is 0 or below.
           if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                    Feature_Settings.SetSettingBagfull(isSelected);
            }
        }
        
        public void togBennPlounderChanged(bool isSelected)
        {
            if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                Feature_Settings.SetSettingRob(isSelected);
            }    
        }

        #endregion
    }
}
