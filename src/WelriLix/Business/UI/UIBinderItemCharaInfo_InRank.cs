/*
 * Shows one row of the arena leaderboard: avatar, VIP mark, level, name, career, battle power,
 * ladder score, ladder group and win count, all taken from an lb_ladder_info. The rank text
 * depends on whose row it is. Other players show their raw order, while the player's own row
 * prefers today's leaderboard record, which can hold an absolute rank or a fraction shown as a
 * percentage. Tapping the avatar sends a detail request, and the reply handler opens the social
 * info panel only for the row that asked.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaInfo_InRank : UIBinder
    {
        lb_ladder_info userinfo;
        public UIBinderItemCharaInfo_InRank(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        string _Rank { set { onUpdateTxt(1, value); } }
        string _Avar { set { onUpdateImg(2, value); } }
        /// <summary>
        /// Slot 3 is shown only when is_vip equals 1; any other value hides it.
        /// </summary>
        bool _IsVip { set { if(value){ onUpdateState(3, UIStateType.Show); }else{ onUpdateState(3, UIStateType.Hide); }} }
        string _LevelTitle { set { onUpdateTxt(4, value); } }
        int _Level { set { onUpdateTxt(5, "" + value); } }
        string _Name { set { onUpdateTxt(6, value); } }
        string _RebirthIcon { set { onUpdateImg(7, value); } }
        string _CareerTitle { set { onUpdateTxt(8, value); } }
        string _Career { set { onUpdateTxt(9, value); } }
        string _FightTitle { set { onUpdateTxt(10, value); } }
        int _Fight { set { onUpdateTxt(11, "" + value); } }
        string _ArenaScoreTitle { set { onUpdateTxt(12, value); } }
        int _ArenaScore { set { onUpdateTxt(13, "" + value); } }
        string _ArenaLevel { set { onUpdateTxt(14, value); } }
        string _ArenaLevelIcon { set { onUpdateImg(15, value); } }
        /// <summary>
        /// The win count is followed by the text of message 4282.
        /// </summary>
        int _SuccessCount { set { onUpdateTxt(16, "" + value + DataParserHelper.getMessage(4282)); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
			
            userinfo = info as lb_ladder_info;
            _Avar = userinfo.avatar_url;
            _IsVip = userinfo.is_vip == 1;
            _LevelTitle = DataParserHelper.getMessage(10030);
            _Level = userinfo.level;
            _Name = userinfo.name;
            _ArenaScore = userinfo.ladder_score;
            _RebirthIcon = UIFeatureCommon.GetReBornIcon(userinfo.reborn);
            _CareerTitle = DataParserHelper.getMessage(4279);
            _Career = UIFeatureCommon.GetCareer(userinfo.career);
            _FightTitle = DataParserHelper.getMessage(4280);
            _Fight = userinfo.battle_power;
            _ArenaScoreTitle = DataParserHelper.getMessage(4281);
            _ArenaLevel = UIFeatureArena.GetArenaLevelGroup(userinfo.ladder_level);
            _ArenaLevelIcon = UIFeatureArena.GetArenaLevelGroupIcon(userinfo.ladder_level);
            _SuccessCount = userinfo.win_count;
            // Only the local player's row gets the special rank display and a resized badge in
            // slot 17.
            if (userinfo.character_id == DataStorage.Instance.my_character_info.id)
            {
                if (DataStorage.Instance.my_today_leader_board_info != null)
                {
                    // A ladder_rank of 1 or more is an absolute place. Ranks below 100 get a
                    // 60-wide badge, and larger ones get a 70-wide badge for the extra digit.
                    if (DataStorage.Instance.my_today_leader_board_info.ladder_rank >= 1f)
                    {
                        _Rank = DataStorage.Instance.my_today_leader_board_info.ladder_rank.ToString();
                        if (DataStorage.Instance.my_today_leader_board_info.ladder_rank < 100f)
                        {
                            onUpdateSize(17, new Vector2(60f, 60f));
                        }
                        else
                        {
                            onUpdateSize(17, new Vector2(70f, 60f));
                        }
                    }
                    else if (DataStorage.Instance.my_today_leader_board_info.ladder_rank == 0f)
                    {
                        _Rank = DataParserHelper.getMessage(10075);
                        onUpdateState_ShowOrHide(17, false);
                    }
                    else
                    {
                        onUpdateState_ShowOrHide(17, true);
                        // A rank between 0 and 1 is a fraction of the board. For example, 0.235
                        // times 100 is 23.5, which is truncated to 23 and shown as "23%" in an
                        // 80-wide badge.
                        _Rank = ((int)(DataStorage.Instance.my_today_leader_board_info.ladder_rank * 100)).ToString() + "%";
                        onUpdateSize(17, new Vector2(80f, 60f));
                    }
                }
                else
                {
                    // With no daily record, the row's own order is used with the same width rules.
                    if (userinfo.order >= 1)
                    {
                        _Rank = userinfo.order.ToString();
                        if (userinfo.order < 100)
                        {
                            onUpdateSize(17, new Vector2(60f, 60f));
                        }
                        else
                        {
                            onUpdateSize(17, new Vector2(70f, 60f));
                        }
                    }
                    else
                    {
                        // An order below 1 is multiplied by 100 and shown with a percent sign,
                        // without the int truncation used above.
                        _Rank = (userinfo.order * 100).ToString() + "%";
                        onUpdateSize(17, new Vector2(80f, 60f));
                    }
                }
            }
            else
            {
                _Rank = userinfo.order.ToString();
            }

            // The flag is cleared on every rebind, so a reused row does not react to a detail
            // reply that an earlier entry requested.
            NeedShowCharaInfo = false;
        }

        public void ShowAvter()
        {
            // Tapping your own avatar does nothing.
            if (userinfo.character_id == GameSystem.PlayerManager.Instance.PlayerUID)
            {
                return;
            }
            // The flag marks this row as the one waiting for the server's detail reply.
            NeedShowCharaInfo = true;
            Protocol_character.GetCharacterDetail(userinfo.character_id);
        }

        bool NeedShowCharaInfo;
        /// <summary>
        /// It acts only if this row set the flag, and it clears the flag first, so a reply opens
        /// the panel at most once per request.
        /// </summary>
        public void ShowAvterByServerBack()
        {
            if (!NeedShowCharaInfo)
            {
                return;
            }
            NeedShowCharaInfo = false;

            // The character id is written before the panel loads, under the key the panel is
            // given.
            TD.val["CharaInfo_CurCheck"] = userinfo.character_id;
            UIHub.instance.LoadUI(UIPanelType.CharaInfoSocial, null);
        }
    }
}
