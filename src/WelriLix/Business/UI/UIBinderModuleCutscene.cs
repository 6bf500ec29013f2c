/*
 * Drives the cutscene dialogue panel. It registers itself with Module_Cutscene as the executor,
 * and the module then calls Module_Cutscene_Show, Module_Cutscene_ShowMulti and
 * Module_Cutscene_Complete as the scene moves on. Each scenario_config shown is inserted at the
 * front of a shared content list, so the newest line sits at index 0 of list element 1. Assigning
 * sc then updates the left and right portraits, the emojis and the speaker highlight. Each side
 * switches between two portrait containers when its avatar changes, and the final scenario of a
 * cutscene with an award also shows a reward list.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Module.Cutscene;

namespace WelriLix.Business.UI
{
    public class UIBinderModuleCutscene : UIBinder, ICutsceneExcutor
    {
        /// <summary>
        /// Backing list for the reward items. The lst_Reward setter pushes a new list to list
        /// element 21, while OnEnd clears this list in place without calling onUpdateLst.
        /// </summary>
        List<id_and_num> _lst_Reward = new List<id_and_num>();
        List<id_and_num> lst_Reward
        {
            set
            {
                _lst_Reward = value;
                onUpdateLst(21, value);
            }
            get
            {
                return _lst_Reward;
            }
        }

        // int typ: [ 1:L; 2:R ]
        string avatar_l1
        {
            set
            {
                // These are write-only slots: avatar_l1 and avatar_l2 feed image elements 2 and 3
                // (left containers 1 and 2), and avatar_r1 and avatar_r2 feed 4 and 5. Each
                // resolves the avatar key through GetSpeakerAvatar.
                onUpdateImg(2, UIFeatureModule_Cutscene.GetSpeakerAvatar(value));
            }
        }
        string avatar_l2
        {
            set
            {
                onUpdateImg(3, UIFeatureModule_Cutscene.GetSpeakerAvatar(value));
            }
        }
        string avatar_r1
        {
            set
            {
                onUpdateImg(4, UIFeatureModule_Cutscene.GetSpeakerAvatar(value));
            }
        }
        string avatar_r2
        {
            set
            {
                onUpdateImg(5, UIFeatureModule_Cutscene.GetSpeakerAvatar(value));
            }
        }

        /// <summary>
        /// Current cutscene, set in OnStart; its award string decides whether the last scenario
        /// also shows rewards.
        /// </summary>
        cutscene_config _cc;
        cutscene_config cc
        {
            set
            {
                _cc = value;
            }
            get
            {
                return _cc;
            }
        }

        scenario_config _sc;
        scenario_config sc
        {
            set
            {           
                // The field is stored before the avatar updates because ShowAvatar reads
                // sc.emoji_pos_1 and emoji_pos_2 from this new config. A null value, as OnEnd
                // assigns, only clears the field.
                _sc = value;
                if (value != null)
                {
                    // ShowAvatar runs before curLeftAvatar and curRightAvatar are overwritten, so
                    // it compares the new avatar with the previous scenario's. Swapping these
                    // lines would make every avatar look unchanged.
                    ShowAvatar(1, value.avatar_slot_1, value.emoji_slot_1);
                    ShowAvatar(2, value.avatar_slot_2, value.emoji_slot_2);
                    curLeftAvatar = value.avatar_slot_1;
                    curRightAvatar = value.avatar_slot_2;
                    // The highlight is applied last, after ShowAvatar may have switched
                    // containers, so SetAvatarStyle targets the container now in use.
                    SetAvatarStyle(value.frame_style);
                }
            }
            get
            {
                return _sc;
            }
        }

        void SetSC(scenario_config sc)
        {
            // Inserting at index 0 keeps the newest line first; reassigning contentList triggers
            // its list refresh before sc updates the portraits.
            _contentList.Insert(0, new Tuple<string, string, int>(sc.content, sc.speaker, sc.frame_style));
            contentList = _contentList;
            this.sc = sc;
        }

        void SetSCs<T>(List<T> scs)
        {
            // Each element is inserted at index 0 in list order, so for [a, b, c] the front
            // becomes c, b, a. Elements are expected to be scenario_config.
            scs.ForEach(i => _contentList.Insert(0, new Tuple<string, string, int>((i as scenario_config).content, (i as scenario_config).speaker, (i as scenario_config).frame_style)));
            contentList = _contentList;
            // The portraits follow the last element, which is now the front of the list; the list
            // must not be empty.
            sc = scs[scs.Count - 1] as scenario_config;
        }

        // int style: [ 1:L; 2:R]
        bool isFirstShowL = false;
        bool isFirstShowR = false;
        void SetAvatarStyle(int style)
        {
            // Picks the image element of the active container on each side: left is 2, or 3 when
            // container 2 is in use, and right is 4, or 5. For example, left container 2, right
            // container 1 and style 1 select element 3 and deselect 4.
            int typL = 2;
            int typR = 4;
            if (curLeftConID == 2) typL = 3;
            if (curRightConID == 2) typR = 5;

            if (style == 1)
            {
                // Frame element 7 is shown only the first time a left-style line appears; OnEnd
                // resets the flag for the next cutscene.
                if (isFirstShowL == false)
                {
                    isFirstShowL = true;
                    onUpdateState(7, UIStateType.Show);
                }

                // 参与者立绘                
                onUpdateState(typL, UIStateType.Selected);
                onUpdateState(typR, UIStateType.Deselected);
            }
            else if (style == 2)
            {
                // Same first-time rule for frame element 8 on the right side.
                if (isFirstShowR == false)
                {
                    isFirstShowR = true;
                    onUpdateState(8, UIStateType.Show);
                }
                // 参与者立绘                    
                onUpdateState(typR, UIStateType.Selected);
                onUpdateState(typL, UIStateType.Deselected);
            }
            else if (style == 0)
            {
                // Style 0 deselects both portraits; any other value leaves the highlight as it is.
                onUpdateState(typR, UIStateType.Deselected);
                onUpdateState(typL, UIStateType.Deselected);
            }

        }

        void ShowAvatar(int typ, string avatar, string imoji)
        {
            // typ 1 is the left side (emoji 13, anchor object 15, containers 9 and 10). The emoji
            // is set even when the avatar is unchanged, and its position is set only when the
            // speak-info point and this panel's holder both exist.
            if (typ == 1)
            {
                onUpdateEmoji(13, imoji);
                if (CutsceneAvatarSpeakInfoPoint.instance != null)
                {
                    UIHolder holder = UIHub.instance.GetHolder(insID);
                    if (holder != null)
                    {
                        CutsceneAvatarSpeakInfoPoint.instance.SetEmojiPos(CutsceneEmojiTyp.L, holder.GetObj(15), UIFeatureModule_Cutscene.GetEmojiPosID(avatar, sc.emoji_pos_1));
                    }
                }
                // An empty avatar hides whichever left container is active and marks none as
                // active (-1), so the next avatar starts again in container 1.
                if (string.IsNullOrEmpty(avatar))
                {
                    if (curLeftConID == 1)
                    {
                        onUpdateState(9, UIStateType.Hide);
                        curLeftConID = -1;
                    }
                    else if (curLeftConID == 2)
                    {
                        onUpdateState(10, UIStateType.Hide);
                        curLeftConID = -1;
                    }
                }
                else
                {
                    // Only a different avatar switches containers, and the new portrait goes into
                    // the container not currently shown. For example, with container 1 active, 9
                    // is hidden, 10 is shown and the image goes to element 3.
                    if (curLeftAvatar != avatar)
                    {
                        if (curLeftConID == -1)
                        {
                            // 当前无Con, 显示1
                            onUpdateState(9, UIStateType.Show);
                            avatar_l1 = avatar;
                            curLeftConID = 1;
                        }
                        else if (curLeftConID == 1)
                        {
                            // 当前1, 隐藏1; 显示2
                            onUpdateState(9, UIStateType.Hide);
                            onUpdateState(10, UIStateType.Show);
                            avatar_l2 = avatar;
                            curLeftConID = 2;
                        }
                        else if (curLeftConID == 2)
                        {
                            // 当前2, 隐藏2; 显示1
                            onUpdateState(10, UIStateType.Hide);
                            onUpdateState(9, UIStateType.Show);
                            avatar_l1 = avatar;
                            curLeftConID = 1;
                        }
                    }
                }
            }
            else if (typ == 2)
            {
                // The right side mirrors the left logic with emoji 14, anchor object 16,
                // containers 11 and 12, and images 4 and 5.
                onUpdateEmoji(14, imoji);
                if (CutsceneAvatarSpeakInfoPoint.instance != null)
                {
                    UIHolder holder = UIHub.instance.GetHolder(insID);
                    if (holder != null)
                    {
                        CutsceneAvatarSpeakInfoPoint.instance.SetEmojiPos(CutsceneEmojiTyp.R, holder.GetObj(16), UIFeatureModule_Cutscene.GetEmojiPosID(avatar, sc.emoji_pos_2));
                    }
                }
                if (string.IsNullOrEmpty(avatar))
                {
                    if (curRightConID == 1)
                    {
                        onUpdateState(11, UIStateType.Hide);
                        curRightConID = -1;
                    }
                    else if (curRightConID == 2)
                    {
                        onUpdateState(12, UIStateType.Hide);
                        curRightConID = -1;
                    }
                }
                else
                {
                    if (curRightAvatar != avatar)
                    {
                        if (curRightConID == -1)
                        {
                            // 当前无Con, 显示1
                            onUpdateState(11, UIStateType.Show);
                            avatar_r1 = avatar;
                            curRightConID = 1;
                        }
                        else if (curRightConID == 1)
                        {
                            // 当前1, 隐藏1; 显示2
                            onUpdateState(11, UIStateType.Hide);
                            avatar_r2 = avatar;
                            onUpdateState(12, UIStateType.Show);
                            curRightConID = 2;
                        }
                        else if (curRightConID == 2)
                        {
                            // 当前2, 隐藏2; 显示1
                            onUpdateState(12, UIStateType.Hide);
                            onUpdateState(11, UIStateType.Show);
                            avatar_r1 = avatar;
                            curRightConID = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds -1 when no left container is visible; ShowAvatar and SetAvatarStyle both read it.
        /// </summary>
        int _curLeftConID = -1; // 记录左侧立绘使用那个panel: [ 1:con1; 2:con2]   
        int curLeftConID
        {
            set
            {
                _curLeftConID = value;
            }
            get
            {
                return _curLeftConID;
            }
        }
        /// <summary>
        /// The previous scenario's slot 1 avatar, which ShowAvatar uses to detect a change; the sc
        /// setter writes it after ShowAvatar.
        /// </summary>
        string _curLeftAvatar = string.Empty;
        string curLeftAvatar
        {
            set
            {
                _curLeftAvatar = value;
            }
            get
            {
                return _curLeftAvatar;
            }
        }
        int _curRightConID = -1; // 记录右侧立绘使用那个panel: [ 1:con1; 2:con2]
        int curRightConID
        {
            set
            {
                _curRightConID = value;
            }
            get
            {
                return _curRightConID;
            }
        }
        string _curRightAvatar = string.Empty;
        string curRightAvatar
        {
            set
            {
                _curRightAvatar = value;
            }
            get
            {
                return _curRightAvatar;
            }
        }

        /// <summary>
        /// Newest first. Each tuple is (content, speaker, frame_style), and index 0 is the item
        /// CheckIsTyping inspects.
        /// </summary>
        List<Tuple<string, string, int>> _contentList = new List<Tuple<string, string, int>>();
        List<Tuple<string, string, int>> contentList
        {
            set
            {
                _contentList = value;
                onUpdateLst(1, value);

                // On the last scenario with an award, the same list also goes to element 18. This
                // check reads isLastOne and cc, so both must be set before contentList is
                // assigned.
                if (isLastOne && !string.IsNullOrEmpty(cc.award))
                    onUpdateLst(18, value);
            }
            get
            {
                return _contentList;
            }
        }

        public UIBinderModuleCutscene(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            // Labels 17, 22 and 23 come from message ids; element 17 is hidden again once the last
            // scenario is reached.
            onUpdateName(17, DataParserHelper.getMessage(4970));
            onUpdateState(17, UIStateType.Show);
            onUpdateState(6, UIStateType.Show);

            onUpdateTxt(22, DataParserHelper.getMessage(4971));
            onUpdateName(23, DataParserHelper.getMessage(4507));

            // Registering lets Module_Cutscene call back into this binder. The cutscene is stored
            // before the first scenario is shown because UpdateLstAndStyle and the contentList
            // setter read cc.award.
            Module_Cutscene.instance.RegistExcutor(this);
            this.cc = Module_Cutscene.instance.GetCurCutscene();
            Module_Cutscene_Show(Module_Cutscene.instance.GetCurScenario());
        }

        public override void OnEnd()
        {
            // The sc setter skips its portrait updates for null, so this clears the config without
            // touching the portraits.
            sc = null;
            isLastOne = false;
            // Clear empties the list in place, so the lst_Reward setter and its element 21 update
            // do not run.
            lst_Reward.Clear();
            isFirstShowL = false;
            isFirstShowR = false;
        }

        void UpdateLstAndStyle()
        {
            // On the last scenario with an award, 19 is hidden, 20 is shown and the award string
            // is parsed into lst_Reward, which refreshes list 21; otherwise 19 shows and 20 hides.
            if (isLastOne && !string.IsNullOrEmpty(cc.award))
            {
                onUpdateState_ShowOrHide(19, false);
                onUpdateState_ShowOrHide(20, true);
                lst_Reward = DataParserHelper.getIdAndNumsFromString(cc.award);
            }
            else
            {
                onUpdateState_ShowOrHide(19, true);
                onUpdateState_ShowOrHide(20, false);
            }
        }

        #region 函数
        bool isLastOne = false;

        public void Module_Cutscene_Show<T>(T o)
        {
            // isLastOne is refreshed first because UpdateLstAndStyle and the contentList setter
            // inside SetSC both read it. o must be a scenario_config; otherwise the cast yields
            // null.
            isLastOne = Module_Cutscene.instance.CheckLastOne();
            if (isLastOne)
                onUpdateState(17, UIStateType.Hide);
            UpdateLstAndStyle();

            SetSC(o as scenario_config);
        }

        public void Module_Cutscene_ShowMulti<T>(List<T> os)
        {
            // Same sequence as Module_Cutscene_Show, but several scenarios are added in one call.
            isLastOne = Module_Cutscene.instance.CheckLastOne();
            if (isLastOne)
                onUpdateState(17, UIStateType.Hide);
            UpdateLstAndStyle();

            SetSCs(os);
        }

        public void Module_Cutscene_Complete()
        {
            // Hides both speech frames, element 6 and both emojis before OnEnd resets the state.
            onUpdateState(7, UIStateType.Hide);
            onUpdateState(8, UIStateType.Hide);
            onUpdateState(6, UIStateType.Hide);

            onUpdateState(13, UIStateType.Hide);
            onUpdateState(14, UIStateType.Hide);

            OnEnd();
        }
        #endregion

        #region 用户操作
        public void GoNext()
        {
            // Before the last scenario, a true result from CheckIsTyping keeps the current line;
            // on the last scenario the module advances regardless.
            if (!Module_Cutscene.instance.CheckLastOne())
            {
                if (!CheckIsTyping())
                {
                    Module_Cutscene.instance.GoNext();
                }
            }
            else
                Module_Cutscene.instance.GoNext();
        }

        bool CheckIsTyping()
        {
            // Index 0 of the text list is the newest line. Returns false when that item or its
            // UIDynamicTxt is missing, and otherwise whatever FastTyping returns.
            UIHolder itemText = UIHub.instance.GetHolders(UIPanelType.ItemModuleCutsceneText).Find(i => i.curIdxInList == 0);
            if (itemText != null)
            {
                UIDynamicTxt dt = itemText.gameObject.GetComponent<UIDynamicTxt>();
                if (dt != null)
                {
                    return dt.FastTyping();
                }
            }

            return false;
        }
        #endregion
    }
}
