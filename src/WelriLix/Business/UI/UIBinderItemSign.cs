/*
 * Fills one cell of the monthly sign-in list from the SignIn passed to OnStart. Quality, active
 * state, icon, overlay, name, count and description are set only when the reward item can be
 * created. HaveSigned is always applied last, so a signed cell ends with slot 8 hidden even if
 * _Active showed it. Slot 8 is also where the quality image is drawn.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Effect;

namespace WelriLix.Business.UI
{
	public class UIBinderItemSign : UIBinder
	{
		public UIBinderItemSign(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{

		}

		bool _HaveSigned;

		private bool HaveSigned {
			get { 
				return _HaveSigned; 
			}
			set {
				_HaveSigned = value;
				onUpdateState_ShowOrHide(6,value);
				onUpdateState_ShowOrHide(2,!value);
				onUpdateState_ShowOrHide(3,!value);
				onUpdateState_ShowOrHide(5,!value);
				if(_HaveSigned)
				{
					onUpdateState_ShowOrHide(8,false);
				}
			}
		}

		private string _Quality { set{ onUpdateImg(1,value); onUpdateImg(8,value);} }

		private bool _Active { set {onUpdateState_ShowOrHide(8,value);}}

		private string _VIPDes { set { onUpdateTxt(7,value); } }

		private string _Icon {
			set {
				onUpdateImg (2, value);
				onUpdateImg (6, value);
			}
		}

		private string _IconOverlay 
		{
			set
			{
				// Without an overlay name, slot 9 is hidden rather than given an image.
				if(value!=null&&value!=string.Empty)
				{
					onUpdateImg(9,value);
					onUpdateState_ShowOrHide(9,true);
				}
				else
				{
					onUpdateState_ShowOrHide(9,false);
				}
			}
		}
		private string _Name { set { onUpdateTxt(4, value);} }
		private int _Count { set { onUpdateTxt(5, UIFeatureCommon.GetAmountStyle(value));} }

		int _Day;

		private int Day {
			get { 
				return _Day; 
			}
			set {
				_Day = value;
			}
		}

		SignIn _SignInDetail;

		public override void OnStart (object info)
		{
			base.OnStart (info);

			_SignInDetail = info as SignIn;
			Day = _SignInDetail.DayIndex;

			Item item = ItemManager.Instance.CreateItem (_SignInDetail.Reward.RewardId);
			if (item != null) {
				_Quality = UIFeatureCommon.GetQualityImg (item.Quality.QualityType);
				_Active = _SignInDetail.Active;
				_Icon = item.IconName;
				_IconOverlay = item.IconOverlayName;
				_Name = item.Name;
				_Count = _SignInDetail.Reward.Value;
				_VIPDes = _SignInDetail.Description;
				UIFeatureCommon.ReSizeNumberBg(insID,3,_SignInDetail.Reward.Value);
			}
			HaveSigned = _SignInDetail.Signed;
		}

		/// <summary>
		/// Marks the cell signed and plays the particle at object 10 only when day equals this
		/// cell's Day.
		/// </summary>
		public void DoSign(int day)
		{
			if (Day == day) {
				HaveSigned = true;
				UIHub.instance.GetHolder(insID).GetObj(10).GetComponent<Efx_Particle>().Play();
			}
		}

		/// <summary>
		/// Sends a type 1 request only when today's monthly sign-in is not done and an unsigned
		/// month entry exists. At most one request goes out per call.
		/// </summary>
		public void Sign()
		{
			if (!PlayerManager.Instance.SignInMgr.TodaySignedMonth) {
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInMonthList;
				foreach (var item in list) {
					if (!item.Signed) {
						Protocol_activity.SignIn (1);
						break;
					}
				}
			}
		}
	}
}
