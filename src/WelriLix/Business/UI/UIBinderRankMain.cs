/*
 * Runs the leaderboard panel. OnStart sets the header and five tab labels, registers a new-marker
 * under _myRankNewKey that OnEnd removes, and selects group index 0. SelectTab hides all four
 * board containers and records the tab in tabnum. For tab 2 it shows the ladder sub item; for the
 * other tabs it requests the top entries from the server. RefreshRank then rebuilds the list for
 * tabnum from the leaderboard dictionaries in DataStorage, so it must follow SelectTab for the
 * matching tab.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using System.Linq;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderRankMain : UIBinder
    {
        public UIBinderRankMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// One list per board, reused across refreshes: each Init method clears its list before
        /// filling it.
        /// </summary>
        List<UserDetail> _userDetailList1 = new List<UserDetail>();
        List<UserDetail> _userDetailList2 = new List<UserDetail>();
        List<UserDetail> _userDetailList4 = new List<UserDetail>();

        /// <summary>
        /// Tab last chosen in SelectTab; it stays 0 until a tab is picked.
        /// </summary>
        int tabnum;
        
        /// <summary>
        /// Key for the new-marker registration; OnStart and OnEnd pass the same key, insID and slot
        /// 16, so the removal matches the addition.
        /// </summary>
        string _myRankNewKey = "1024";

        string _myRank { set { onUpdateTxt(1, value); } }
        string _tabMenu1 { set { onUpdateTxt(2, value); } }
        string _tabMenu2 { set { onUpdateTxt(3, value); } }
        string _tabMenu3 { set { onUpdateTxt(4, value); } }
        string _tabMenu4 { set { onUpdateTxt(5, value); } }
        string _tabMenu5 { set { onUpdateTxt(6, value); } }

        public override void OnStart()
        {
            base.OnStart();
            _myRank = DataParserHelper.getMessage(4471);
            _tabMenu1 = DataParserHelper.getMessage(4466);
            _tabMenu2 = DataParserHelper.getMessage(4467);
            _tabMenu3 = DataParserHelper.getMessage(4468);
            _tabMenu4 = DataParserHelper.getMessage(4469);
            _tabMenu5 = DataParserHelper.getMessage(4470);
            onUpdateName.Invoke(17, DataParserHelper.getMessage(4314));
            // Five labels are registered for group 7, but SelectTab handles indices 0 to 3; index
            // 4 falls to the default case and requests the power board.
            onUpdateGroupNames.Invoke(7, new List<string>() {
                DataParserHelper.getMessage(4466),
                DataParserHelper.getMessage(4467),
                DataParserHelper.getMessage(4468),
                DataParserHelper.getMessage(4469),
                DataParserHelper.getMessage(4470),
            });

            UIFeatureNew.instance.Add(_myRankNewKey, this.insID, 16, false);

            onUpdateGroupIdx.Invoke(7, 0);
           
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        ///  战力榜数据，排行
        /// </summary>
        void InitPower()
        {
            // Clearing first keeps repeated refreshes from duplicating rows.
            _userDetailList1.Clear();
            foreach (var info in DataStorage.Instance.dict_lb_battle_power_info.Values)
            {
                UserDetail _detail = new UserDetail();
                // career is turned into its display string before it is stored.
                string career = UIFeatureCommon.GetCareer(info.career);
                _detail.setValue(
                    info.order,
                    info.avatar_url,
                    info.character_id,
                    info.name,
                    career,//职业
                    info.battle_power,
                    info.level,
                    info.stage.ToString(),
                    info.ladder_level.ToString(),
                    info.ladder_score,
                    info.is_vip,
                    info.reborn,
                    info.tower //魔王层数
                    );
                _userDetailList1.Add(_detail);
            }
            onUpdateState.Invoke(8, UIStateType.Show);
            // OrderBy sorts ascending by _rank and is stable, e.g. ranks 3, 1, 2 arrive as 1, 2,
            // 3; the sorted copy goes to list slot 9.
            onUpdateLst(9, _userDetailList1.OrderBy(i => i._rank)
                                             .ToList());

        }

        /// <summary>
        /// 关卡榜数据，排行
        /// </summary>
        void InitStage()
        {
            _userDetailList2.Clear();
            foreach (var info in DataStorage.Instance.dict_lb_stage_info.Values)
            {
                UserDetail _detail = new UserDetail();
                string career = UIFeatureCommon.GetCareer(info.career);
                _detail.setValue(info.order,
                    info.avatar_url,
                    info.character_id,
                    info.name,
                    career,//职业
                    info.battle_power,
                    info.level,
                    info.stage.ToString(),
                    info.ladder_level.ToString(),
                    info.ladder_score,
                    info.is_vip,
                    info.reborn,
                    info.tower//魔王层数
                    );
                _userDetailList2.Add(_detail);
            }
            // The stage board uses container 10 and list 11; otherwise it is built the same way as
            // InitPower.
            onUpdateState.Invoke(10, UIStateType.Show);
            onUpdateLst(11, _userDetailList2.OrderBy(i => i._rank)
                                            .ToList());
        }

        /// <summary>
        /// 竞技场数据，排行
        /// </summary>
        void InitLadder()
        {
            // No list is built here; the ladder view is a sub item in slot 13, loaded with 1.
            onUpdateSonItem(13, 1);
            onUpdateState.Invoke(12, UIStateType.Show);

        }
        //魔王塔数据
        void InitTower()
        {
            _userDetailList4.Clear();
            foreach (var info in DataStorage.Instance.dict_lb_tower_info.Values)
            {
                UserDetail _detail = new UserDetail();
                string career = UIFeatureCommon.GetCareer(info.career);
                _detail.setValue(info.order,
                    info.avatar_url,
                    info.character_id,
                    info.name,
                    career,//职业
                    info.battle_power,
                    info.level,
                    info.stage.ToString(),
                    info.ladder_level.ToString(),
                    info.ladder_score,
                    info.is_vip,
                    info.reborn,
                    info.tower//魔王层数
                    );
                _userDetailList4.Add(_detail);
            }
            // The tower board uses container 14 and list 15.
            onUpdateState.Invoke(14, UIStateType.Show);
            onUpdateLst(15, _userDetailList4.OrderBy(i => i._rank)
                                            .ToList());
        }

        /// <summary>
        /// 刷新当前排行
        /// </summary>
        public void RefreshRank()
        {
            // Tab 2 rebuilds nothing because SelectTab already loaded its sub item; values outside
            // 0 to 3 do nothing.
            switch (tabnum)
            {
                case 0:
                    InitPower();
                    break;
                case 1:
                    InitStage();
                    break;
                case 2:
                    break;
                case 3:
                    InitTower();
                    break;
            }
        }
       
        public void SelectTab(int idx)
        {
            // All four containers are hidden so that only the chosen board's container reappears,
            // once its Init method runs.
            onUpdateState.Invoke(8, UIStateType.Hide);
            onUpdateState.Invoke(10, UIStateType.Hide);
            onUpdateState.Invoke(12, UIStateType.Hide);
            onUpdateState.Invoke(14, UIStateType.Hide);
            switch (idx)
            {
                case 0:
                    tabnum = 0;
                    // Every board request passes 0 and 100; the stage and tower requests use the
                    // literal board types 2 and 4.
                    Protocol_utility.GetTopLeaderBoard((int)GameSystem.RankBoardType.Character, 0, 100);//获取1-100名
                    break;
                case 1:
                    tabnum = 1;
                    Protocol_utility.GetTopLeaderBoard(2, 0, 100);
                    break;
                case 2:
                    tabnum = 2;
                    InitLadder();
                    break;
                case 3:
                    tabnum = 3;
                    Protocol_utility.GetTopLeaderBoard(4, 0, 100);
                    break;
                default:
                    tabnum = 0;
                    Protocol_utility.GetTopLeaderBoard((int)GameSystem.RankBoardType.Character, 0, 100);//获取1-100名
                    break;
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Mirrors the Add in OnStart with the same arguments.
            UIFeatureNew.instance.Remove(_myRankNewKey, this.insID, 16, false);
        }


    }
}
