/*
 * Reads and writes player settings. Volumes and toggles are kept in local storage through LD and
 * are pushed to AudioManager or broadcast through NotifyMgr. The automatic-skill flag is read from
 * DataStorage's character setting info and changed by sending SyncSetting. Init applies stored
 * volumes, or defaults, at startup.
 */
using System;
using WelriLix.Module.Cutscene;
using UnityEngine;

using WelriLix.Util.Notify;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 处理游戏功能的接口 
    /// </summary>
    public static class Feature_Settings
    {
        public static void Init()
        {
            // A stored -1 is treated as unset and replaced with the 0.67 default; any other value
            // is written back so AudioManager receives it at startup.
            if (GetSettingMusicVolume() == -1f)
            {
                SetSettinggMusicVolume(0.67f);
            }
            else
            {
                SetSettinggMusicVolume(GetSettingMusicVolume());
            }
            // The SFX volume follows the same rule as music.
            if (GetSettingSFXVolume() == -1f)
            {
                SetSettingSFXVolume(0.67f);
            }
            else
            {
                SetSettingSFXVolume(GetSettingSFXVolume());
            }       
        }


        public static bool GetSetting_SkillAuto()
        {
            // Without setting info, a sync with auto_skill 0 is sent and the skill counts as off;
            // only a stored value of exactly 1 reads as on.
            if(DataStorage.Instance.my_character_setting_info == null)
            {
                Protocol_character.SyncSetting("auto_skill", 0, 0, 0, 0, 0);
                return false;
            }

            return DataStorage.Instance.my_character_setting_info.auto_skill == 1;
        }

        public static void SetSetting_SkillAuto(bool isAuto)
        {
            // With no info the requested value is sent. Otherwise a sync goes out only when it
            // changes the state, since > binds before !=; auto_skill 2 with isAuto true sends
            // nothing.
            if(DataStorage.Instance.my_character_setting_info == null)
            {
                Protocol_character.SyncSetting("auto_skill", Convert.ToInt32(isAuto), 0, 0, 0, 0);
            }
            else if (DataStorage.Instance.my_character_setting_info.auto_skill > 0 != isAuto)
            {
                if(isAuto)
                {
                    Protocol_character.SyncSetting("auto_skill", 1, 0, 0, 0, 0);
                }
                else
                {
                    Protocol_character.SyncSetting("auto_skill", 0, 0, 0, 0, 0);
                }
            }
        }

        
        public static float GetSettingSFXVolume()
        {
            return LD.GetFloat("SettingSFXVolume");
        }

        public static float GetSettingMusicVolume()
        {
            return LD.GetFloat("SettingMusicVolume");
        }

        public static bool GetSettingBagfull()
        {
            return LD.GetBool("Setting_Bagfull");
        }

        public static bool GetSettingRob()
        {
            return LD.GetBool("Setting_Rob");
        }

        public static void SetSettingSFX(bool sfx)
        {
            // Stored before broadcasting so listeners read the new value; the SFX toggle uses
            // event "UI_SetSettingSFX" and the music toggle "SetSettingMusic", and listeners must
            // use these exact names.
            LD.Set("Setting_SFX", sfx);
            // 播放音效
            NotifyMgr.Broadcast<bool>("UI_SetSettingSFX", sfx);
        }

        public static void SetSettingMusic(bool sfx)
        {
            LD.Set("Setting_Music", sfx);
            // 播放音乐
            NotifyMgr.Broadcast<bool>("SetSettingMusic", sfx);
        }

        /// <summary>
        /// 音效大小
        /// </summary>
        /// <param name="volume"></param>
        public static void SetSettingSFXVolume(float volume)
        {
            // Stored and applied to AudioManager at once; Init relies on this to push volumes at
            // startup.
            LD.Set("SettingSFXVolume", volume);
            
            // 播放音效
            AudioManager.Instance.SetSoundEffectVolume(volume);
        }

        public static void SetSettinggMusicVolume(float volume)
        {
            LD.Set("SettingMusicVolume", volume);
            // 播放音乐
            AudioManager.Instance.SetBGMVolume(volume);
        }

        public static void SetSettingBagfull(bool sfx)
        {
            // Setting_Bagfull and Setting_Rob are only stored; nothing is notified.
            LD.Set("Setting_Bagfull", sfx);
        }

        public static void SetSettingRob(bool sfx)
        {
            LD.Set("Setting_Rob", sfx);
        }
    }
}
