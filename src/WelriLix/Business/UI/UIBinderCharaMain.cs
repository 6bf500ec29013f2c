/*
 * Runs the character main menu. On start it registers four buttons with UIFeatureUnlock and four
 * red dots with UIFeatureNew, fills the button labels from message ids, and shows the local
 * player's model in a sub-item. It then chooses which of the reborn, job change and level-up
 * buttons to show. OnEnd removes the same four red-dot registrations, then reports pending tips
 * under type 37 as read. The keys and group types passed to Add and Remove must stay paired.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaMain : UIBinder
    {
        /// <summary>
        /// Each of these keys goes to UIFeatureNew.Add in OnStart and to Remove in OnEnd with the
        /// same state group. Editing one value moves both registrations.
        /// </summary>
        private string _CharaSkillNewKey = "1010";
        private string _CharaJobUpNewkey = "33";
        private string _CharaRebornNewkey = "34";
        private string _CharStarArrayNewkey = "40";
        public UIBinderCharaMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string _btnNameProps { set { onUpdateTxt(UITextType.Label_NameProps, value); } }
        private string _btnNameSkill { set { onUpdateTxt(UITextType.Label_NameSkill, value); } }
        private string _btnNameJobChange { set { onUpdateTxt(UITextType.Label_NameJobChange, value); } }
        private string _btnNameReborn { set { onUpdateTxt(UITextType.Label_NameReborn, value); } }
        public override void OnStart()
        {
            base.OnStart();
            // Each call ties an unlock id to this instance and to a button state group plus its
            // name state group.
            UIFeatureUnlock.Add(UI_UNLOCK.TEQ_ABILITY, insID, UIStateGroupType.UIStateType_Button_Skill, UIStateGroupType.UIStateType_Button_SkillName);
            UIFeatureUnlock.Add(UI_UNLOCK.PORPERTY_SPLIT, insID, UIStateGroupType.UIStateType_Button_JobChange, UIStateGroupType.UIStateType_Button_JobChangeName);
            UIFeatureUnlock.Add(UI_UNLOCK.TEQ_RE_BIRTH, insID, UIStateGroupType.UIStateType_Button_Reborn, UIStateGroupType.UIStateType_Button_RebornName);
            UIFeatureUnlock.Add(UI_UNLOCK.STARARRAY, insID, UIStateGroupType.UIStateType_Button_LVup, UIStateGroupType.UIStateType_Button_LVupName);
            UIFeatureNew.instance.Add(_CharaSkillNewKey, insID, ItemStateGroupType.UIStateType_Reddot_Skill, false);
            UIFeatureNew.instance.Add(_CharaJobUpNewkey, insID, ItemStateGroupType.UIStateType_Reddot_JobChange, false);
            UIFeatureNew.instance.Add(_CharaRebornNewkey, insID, ItemStateGroupType.UIStateType_Reddot_Reborn, false);
            UIFeatureNew.instance.Add(_CharStarArrayNewkey, insID, ItemStateGroupType.UIStateType_Reddot_LVup, false);

            _btnNameProps = DataParserHelper.getMessage(4741);
            _btnNameSkill = DataParserHelper.getMessage(4742);
            _btnNameJobChange = DataParserHelper.getMessage(4743);
            _btnNameReborn = DataParserHelper.getMessage(4744);

            onUpdateTxt(UITextType.Label_LVup, DataParserHelper.getMessage(10050)); //dont touch!
            onUpdateName(UIStateGroupType.UIStateType_Button_LVupName, DataParserHelper.getMessage(4437));

            // The model sub-item is keyed by the local PlayerUID; UpdateCharaInfo repeats this
            // same call to redraw it.
            onUpdateSonItem(UIItemType.UIItemType_CharacterModel, PlayerManager.Instance.PlayerUID);
            UpdateCharaRebirthOrUpgradeStatus();
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // The group types here must match those given to Add in OnStart for the same key and
            // instance.
            UIFeatureNew.instance.Remove(_CharaSkillNewKey, insID, ItemStateGroupType.UIStateType_Reddot_Skill, false);
            UIFeatureNew.instance.Remove(_CharaJobUpNewkey, insID, ItemStateGroupType.UIStateType_Reddot_JobChange, false);
            UIFeatureNew.instance.Remove(_CharaRebornNewkey, insID, ItemStateGroupType.UIStateType_Reddot_Reborn, false);
            UIFeatureNew.instance.Remove(_CharStarArrayNewkey, insID, ItemStateGroupType.UIStateType_Reddot_LVup, false);
            //角色重生
            if (UIFeatureTips.getTipsValue("37_1") > 0)
                Protocol_character.TipsRead(37, "1");
            //武器附魔
            if (UIFeatureTips.getTipsValue("37_2") > 0)
                Protocol_character.TipsRead(37, "2");
            // As with suffixes 1 and 2 above, each "37_n" key with a tips value above 0 is sent as
            // TipsRead(37, "n"). A key at 0 or below is not sent. Suffixes 1 to 7 are checked one
            // by one, so a new suffix needs its own pair of lines.
            if (UIFeatureTips.getTipsValue("37_3") > 0)
                Protocol_character.TipsRead(37, "3");
            if (UIFeatureTips.getTipsValue("37_4") > 0)
                Protocol_character.TipsRead(37, "4");
            if (UIFeatureTips.getTipsValue("37_5") > 0)
                Protocol_character.TipsRead(37, "5");
            //防具升品
            if (UIFeatureTips.getTipsValue("37_6") > 0)
                Protocol_character.TipsRead(37, "6");
            if (UIFeatureTips.getTipsValue("37_7") > 0)
                Protocol_character.TipsRead(37, "7");
        }

        /// <summary>
        /// Redraws only the model sub-item; button visibility needs a separate call to
        /// UpdateCharaRebirthOrUpgradeStatus.
        /// </summary>
        public void UpdateCharaInfo()
        {
            onUpdateSonItem(UIItemType.UIItemType_CharacterModel, PlayerManager.Instance.PlayerUID);
        }

        /// <summary>
        /// Shows exactly one of three buttons, chosen by two checks. Birth max with last profession
        /// shows level-up only. Birth max without last profession shows reborn only. Not max with
        /// last profession shows job change only. Not max and not last shows reborn only. So reborn
        /// is shown whenever the current profession is not the last of its birth, whatever
        /// CheckBirthMax returns.
        /// </summary>
        public void UpdateCharaRebirthOrUpgradeStatus()
        {
            if (UIFeatureChara.CheckBirthMax())
            {
                if (UIFeatureChara.CheckCurProfessionTheLastOfBirth())
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Reborn, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_JobChange, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_LVup, UIStateType.Show);
                }
                else
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Reborn, UIStateType.Show);
                    onUpdateState(UIStateGroupType.UIStateType_Button_JobChange, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_LVup, UIStateType.Hide);
                }
            }
            else
            {
                if (UIFeatureChara.CheckCurProfessionTheLastOfBirth())
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Reborn, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_JobChange, UIStateType.Show);
                    onUpdateState(UIStateGroupType.UIStateType_Button_LVup, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Reborn, UIStateType.Show);
                    onUpdateState(UIStateGroupType.UIStateType_Button_JobChange, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_LVup, UIStateType.Hide);
                }

            }
        }
        public void OnClickModel()
        {

        }
        public void OnDragModel(float rot)
        {

        }


    }
}
