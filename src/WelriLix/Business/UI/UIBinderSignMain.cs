/*
 * Runs the sign-in panel with a seven-day tab and a monthly tab, both read from
 * PlayerManager.Instance.SignInMgr. OnStart counts signed week entries, registers two new-badge
 * keys that OnEnd removes, and calls InitSignLst. InitSignLst splits the month list into two grids
 * and chooses the layout from signin_once_days. Sign and Get7DaysGift send requests.
 * UpdateSignStatus then receives the result code and compares the cached today flags with the
 * manager's to find which sign-in just finished. It then disables that button and broadcasts the
 * entry's DayIndex.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Util.Timers;
namespace WelriLix.Business.UI
{
	public class UIBinderSignMain : UIBinder 
	{
		public 	UIBinderSignMain(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{

		}

		string _Title {set{onUpdateTxt(11,value);}}

		bool _All7DaySigned;

		bool _TodayHaveSignedMonth;

		bool _TodayHaveSignedWeek;

		int _WeekDaysSignedDay;

		bool All7DaySigned {
			get {
				return _All7DaySigned;
			}
			set {
				_All7DaySigned = value;
				if(_All7DaySigned)
				{
					onUpdateState(1, UIStateType.Show);
					onUpdateState(5, UIStateType.Hide);
				}
				else
				{
					onUpdateState(1, UIStateType.Hide);
					onUpdateState(5, UIStateType.Show);
				}
			}
		}

		/// <summary>
		/// Sign checks this cached value, and UpdateSignStatus compares it with the manager to
		/// detect a new monthly sign-in.
		/// </summary>
		bool TodayHaveSignedMonth {
			get {
				return _TodayHaveSignedMonth;
			}
			set {
				_TodayHaveSignedMonth = value;
				if(_TodayHaveSignedMonth)
				{
					onUpdateName(4,DataParserHelper.getMessage(4197));
					onUpdateName(9,DataParserHelper.getMessage(4197));
					onUpdateState(4, UIStateType.Disable);
					onUpdateState(9, UIStateType.Disable);
				}
				else
				{
					onUpdateName(4,DataParserHelper.getMessage(4196));
					onUpdateName(9,DataParserHelper.getMessage(4196));
					onUpdateState(9, UIStateType.Enable);
					onUpdateState(4, UIStateType.Enable);
				}
			}
		}

		bool TodayHaveSignedWeek {
			get {
				return _TodayHaveSignedWeek;
			}
			set {
				_TodayHaveSignedWeek = value;
				if(_TodayHaveSignedWeek)
				{
					onUpdateName(10,DataParserHelper.getMessage(4198));
					onUpdateState(10, UIStateType.Disable);
				}
				else
				{
					onUpdateName(10,DataParserHelper.getMessage(4199));
					onUpdateState(10, UIStateType.Enable);
				}
			}
		}

		/// <summary>
		/// These keys are paired with slots 15 and 16 in both the Add and the Remove calls, so a
		/// change must be made in both places.
		/// </summary>
		string _DailySignNewKey = "4";

		string _7DaysSignNewKey = "5";


		public override void OnStart ()
		{
			base.OnStart ();
			
			_Title = DataParserHelper.getMessage (4200);

			_WeekDaysSignedDay = 0;

			UIFeatureNew.instance.Add (_DailySignNewKey,insID,15);
			UIFeatureNew.instance.Add (_7DaysSignNewKey, insID,16);

			onUpdateGroupNames(14,new List<string>(2){DataParserHelper.getMessage(4201),DataParserHelper.getMessage(4202)});
			onUpdateTxt (12, DataParserHelper.getMessage (4201));
			onUpdateTxt (13, DataParserHelper.getMessage (4202));
			// Without a PlayerManager, only the title and tab labels are set and InitSignLst is
			// skipped.
			if (PlayerManager.Instance != null) {
				
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInWeekList;
				foreach (var item in list) {
					if(item.Signed)
					{
						_WeekDaysSignedDay++;
					}
				}
				InitSignLst();
			}
		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		public void InitSignLst()
		{
			//init signin lst
			All7DaySigned = false;
			List<SignIn> list7 = PlayerManager.Instance.SignInMgr.SignInWeekList;
			List<SignIn> lstFront = new List<SignIn>();
			List<SignIn> lstBack = new List<SignIn>();
			// Reorders the month list by columns of seven, where column i takes entries i, i+7 and
			// so on, up to five rows. With 30 entries, i=0 adds 0, 7, 14, 21, 28 to lstFront, and
			// i=6 adds 6, 13, 20, 27 to lstBack, the only column sent there.
			for (int i = 0; i < 7&&i < PlayerManager.Instance.SignInMgr.SignInMonthList.Count; i++) {
				for (int j = i; j < i + 7*5&&j < PlayerManager.Instance.SignInMgr.SignInMonthList.Count; j += 7) {
					if((i+1) % 7 == 0)
					{
						lstBack.Add(PlayerManager.Instance.SignInMgr.SignInMonthList[j]);
					}
					else
					{
						lstFront.Add(PlayerManager.Instance.SignInMgr.SignInMonthList[j]);
					}
				}
			}

			// At eight or more days, only the monthly grids in lists 2 and 3 are filled. Otherwise
			// tab 0 is selected, lists 6, 7 and the week list 8 are filled, and the progress bar
			// is updated.
			if(DataStorage.Instance.my_character_statistic_info.signin_once_days>=8)
			{
				//all7days signed
				All7DaySigned = true;				
			}

			if(All7DaySigned)
			{	
				onUpdateLst (2, lstFront); 
				onUpdateLst (3, lstBack);
			}
			else
			{
				onUpdateGroupIdx(14,0);
				onUpdateLst (6, lstFront);
				onUpdateLst (7, lstBack);
				onUpdateLst(8,PlayerManager.Instance.SignInMgr.SignInWeekList);

				Update7DaysProProgress();
			}

			TodayHaveSignedMonth = PlayerManager.Instance.SignInMgr.TodaySignedMonth;
			TodayHaveSignedWeek = PlayerManager.Instance.SignInMgr.TodaySignedWeek;
		}
		public void Update7DaysProProgress()
		{
			// Gives the signed share of seven days as a percent: 3 signed days gives 3/7*100,
			// about 42.86 of 100.
			float value = (float)_WeekDaysSignedDay / (float)7 * 100f;
			onUpdateProgress(17,value,100f);
		}

		/// <summary>
		/// Index 1 shows the monthly root. Index 0 and any other index show the seven-day root.
		/// </summary>
		public void SelectTab(int idx)
		{
			onUpdateState (19, UIStateType.Hide); //month
			onUpdateState (18, UIStateType.Hide); //7days

			switch(idx)
			{
			case 0:
				onUpdateState (18, UIStateType.Show); //7days
				break;
			case 1:
				onUpdateState (19, UIStateType.Show); //month
				break;
			default:
				onUpdateState (18, UIStateType.Show); //7days
				break;
			}
		}

		/// <summary>
		/// Sends at most one type 1 request, and only while the cached monthly flag is false and an
		/// unsigned month entry exists.
		/// </summary>
		public void Sign()
		{
			if (!TodayHaveSignedMonth) {
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInMonthList;
				foreach (var item in list) {
					if (!item.Signed) {
						Protocol_activity.SignIn (1);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Works like Sign, but for the week list with request type 2.
		/// </summary>
		public void Get7DaysGift()
		{
			if (!TodayHaveSignedWeek) {
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInWeekList;
				foreach (var item in list) {
					if (!item.Signed) {
						Protocol_activity.SignIn (2);
						break;
					}
				}
			}
		}

		/// <summary>
		/// A nonzero code changes nothing. Only one branch runs per call, and the monthly branch is
		/// checked first.
		/// </summary>
		public void UpdateSignStatus(int ErrorCode)
		{
			if (ErrorCode != 0) {
				return;
			}
			//签到机制是顺延的  先当天的 后7天的
			//需要处理的是 先签月签  之后7天签 
			//避免了跨月签到其实只有今天月签和7天签
			if (!TodayHaveSignedMonth && PlayerManager.Instance.SignInMgr.TodaySignedMonth) {
				
				//今日月签刷新
				TodayHaveSignedMonth = PlayerManager.Instance.SignInMgr.TodaySignedMonth;

				// dayIndex counts the leading signed entries. With flags true, true, false it
				// stops at 2, and the broadcast carries the DayIndex of entry 1, the last signed
				// one.
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInMonthList;
				int dayIndex = 0;
				foreach (var item in list) {
					if(!item.Signed)
					{
						break;
					}
					dayIndex++;
				}

				UINotifyMgr.Broadcast<int>("UI_Daily_Signed",PlayerManager.Instance.SignInMgr.SignInMonthList[dayIndex - 1].DayIndex);
				//禁止按钮
				onUpdateState(9, UIStateType.Disable);
				onUpdateState(4, UIStateType.Disable);
			} else if (!TodayHaveSignedWeek && PlayerManager.Instance.SignInMgr.TodaySignedWeek) {
				
				//今日7天签刷新
				TodayHaveSignedWeek = PlayerManager.Instance.SignInMgr.TodaySignedWeek;
				// The same count of leading signed entries also becomes the progress value.
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInWeekList;
				int dayIndex = 0;
				foreach (var item in list) {
					if(!item.Signed)
					{
						break;
					}
					dayIndex++;
				}
				UINotifyMgr.Broadcast<int>("UI_7day_Signed",PlayerManager.Instance.SignInMgr.SignInWeekList[dayIndex - 1].DayIndex);
				//禁止按钮
				onUpdateState(10, UIStateType.Disable);
				//滚动条加
				_WeekDaysSignedDay = dayIndex;
				Update7DaysProProgress();
			}
		}

		public override void OnEnd ()
		{
			base.OnEnd ();
			
			UIFeatureNew.instance.Remove (_DailySignNewKey,insID,15);
			UIFeatureNew.instance.Remove (_7DaysSignNewKey, insID,16);
		}
	}
}
