/*
 * Fills one cell of the seven-day reward list from the SignIn passed to OnStart. OnStart hides all
 * three layout groups and then shows one of them: group 17 with the pet fields, or group 1 or
 * group 9 for an item. The write-only properties copy each value into every slot that displays it.
 * _Active is applied before HaveSigned, so a signed cell ends with slots 29 to 31 hidden even when
 * the entry is active. Do7DaysSign later changes only the cell whose Day matches the day it is
 * given.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Module.Effect;
namespace WelriLix.Business.UI
{
	public class UIBinderItem7DayGifts : UIBinder
	{
		int _Day;

		/// <summary>
		/// Setting Day also rewrites slots 21, 5 and 13 with message 4194, with %num% replaced by
		/// the number, so day 3 writes "3" in its place.
		/// </summary>
		private int Day {
			get { 
				return _Day; 
			}
			set {
				_Day = value;
				string strValue = DataParserHelper.getMessage (4194);
				strValue = strValue.Replace("%num%",value.ToString());
				onUpdateTxt (21, strValue);
				onUpdateTxt (5,strValue);
				onUpdateTxt (13,strValue);
			}
		}

		bool _HaveSigned;

		/// <summary>
		/// True shows slots 8, 16 and 25 and hides the six unsigned-view slots. It also hides the
		/// three slots that _Active may have turned on.
		/// </summary>
		private bool HaveSigned {
			get { 
				return _HaveSigned; 
			}
			set {
				_HaveSigned = value;
				onUpdateState_ShowOrHide(8,value);
				onUpdateState_ShowOrHide(16,value);
				onUpdateState_ShowOrHide(25,value);
				onUpdateState_ShowOrHide(3,!value);
				onUpdateState_ShowOrHide(11,!value);
				onUpdateState_ShowOrHide(18,!value);
				onUpdateState_ShowOrHide(6,!value);
				onUpdateState_ShowOrHide(14,!value);
				onUpdateState_ShowOrHide(7,!value);
				onUpdateState_ShowOrHide(15,!value);
				if(_HaveSigned)
				{
					onUpdateState_ShowOrHide(29,false);
					onUpdateState_ShowOrHide(30,false);
					onUpdateState_ShowOrHide(31,false);

				}
			}
		}

		private string _ItemName
		{
			set 
			{
				onUpdateTxt (4, value);
				onUpdateTxt (12, value);
			}
		}

		private string _Icon {
			set {
				onUpdateImg (3, value);
				onUpdateImg (11, value);
				onUpdateImg (8, value);
				onUpdateImg (16, value);
			}
		}

		/// <summary>
		/// A null or empty overlay name hides both overlay slots instead of setting an image.
		/// </summary>
		private string _IconOverlay {
			set {
				if (value != null && value != string.Empty) {
					onUpdateImg (32, value);
					onUpdateImg (33, value);
					onUpdateState_ShowOrHide (32, true);
					onUpdateState_ShowOrHide (33, true);
				} else {
					onUpdateState_ShowOrHide (32, false);
					onUpdateState_ShowOrHide (33, false);
				}
			}
		}
		private int _Count 
		{ 
			set { 
				onUpdateTxt(7,UIFeatureCommon.GetAmountStyle(value));
				onUpdateTxt(15,UIFeatureCommon.GetAmountStyle(value));
			} 
		}
		private string _Quality 
		{ 
			set{ 
				onUpdateImg(2,value);
				onUpdateImg(10,value);
				onUpdateImg(29,value);
				onUpdateImg(30,value);
			} 
		}

		private string _petName {
			set {
				onUpdateTxt (20, value);
				onUpdateTxt (26, value);
			}
		}

		private string _Level {
			set {
				onUpdateTxt (27, value);
				onUpdateTxt (22, value);
			}
		}

		private string _PetIcon {
			set {
				onUpdateImg (18, value);
				onUpdateImg (24, value);
			}
		}

		private string _PetQuality {
			set {
				onUpdateImg (19, value);
				onUpdateImg (25, value);
				onUpdateImg (31, value);
			}
		}

		private string _PetStar {
			set {
				onUpdateImg (23, value);
				onUpdateImg (28, value);
			}
		}

		private bool _Active {
			set {
				onUpdateState_ShowOrHide (29, value);
				onUpdateState_ShowOrHide (30, value);
				onUpdateState_ShowOrHide (31, value);
			}
		}

		SignIn _SignInDetail;

		public UIBinderItem7DayGifts(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{

		}
		public override void OnStart (object info)
		{
			base.OnStart (info);
            
			_SignInDetail = info as SignIn;
			Day = _SignInDetail.DayIndex;

			// If no item is created, all three layout groups stay hidden and only the active and
			// signed states are applied.
			Item item = ItemManager.Instance.CreateItem (_SignInDetail.Reward.RewardId);
			onUpdateState(1, UIStateType.Hide);
			onUpdateState(9, UIStateType.Hide);
			onUpdateState(17, UIStateType.Hide);

			if (item != null) {
				// Day 7 uses the pet layout. Other days alternate by parity, so day 4 shows group
				// 1 and day 5 shows group 9.
				if (Day == 7) {
					//宠物  7号
					onUpdateState(17, UIStateType.Show);
					_petName = item.Name;
					_PetIcon = item.IconName;
					// The pet config is looked up by the item id minus 510000, so item 510042
					// reads key 42. When that key is missing, the item's own icon stays.
					if(PrototypeStorage.Instance.dict_pet_config.ContainsKey(item.Id - 510000))
					{
						_PetIcon = PrototypeStorage.Instance.dict_pet_config[item.Id-510000].icon;
					}
					_Level = DataParserHelper.getMessage(4227) + item.ItemLevel.ToString ();
					_PetStar = UIFeatureCommon.GetStarIcon (1);
					_PetQuality = UIFeatureCommon.GetPetQualityImg (item.Quality.QualityType);
				} else {
					//道具
					if (Day % 2 == 0) {
						onUpdateState(1, UIStateType.Show);
					} else {
						onUpdateState(9, UIStateType.Show);
					}
					_ItemName = item.Name;
					_Icon = item.IconName;
					_IconOverlay = item.IconOverlayName;
					_Count = _SignInDetail.Reward.Value;
					_Quality = UIFeatureCommon.GetQualityImg (item.Quality.QualityType);
					// Passes the reward amount to ReSizeNumberBg for slots 6 and 14; this is the
					// same amount written to the count text.
					UIFeatureCommon.ReSizeNumberBg(insID,6,_SignInDetail.Reward.Value);
					UIFeatureCommon.ReSizeNumberBg(insID,14,_SignInDetail.Reward.Value);
				}
			}
			
			_Active = _SignInDetail.Active;
			HaveSigned = _SignInDetail.Signed;
		}

		/// <summary>
		/// Marks the cell signed and plays the particles at objects 34 to 36 only when day equals
		/// this cell's Day. Any other value leaves the cell unchanged.
		/// </summary>
		public void Do7DaysSign(int day)
		{
			if (Day == day) {
				HaveSigned = true;
				UIHub.instance.GetHolder(insID).GetObj(34).GetComponent<Efx_Particle>().Play();
				UIHub.instance.GetHolder(insID).GetObj(35).GetComponent<Efx_Particle>().Play();
				UIHub.instance.GetHolder(insID).GetObj(36).GetComponent<Efx_Particle>().Play();
			}
		}

		/// <summary>
		/// Sends a type 2 sign-in request only when today's weekly sign-in is not done and the week
		/// list holds an unsigned entry. The loop stops at the first such entry, so at most one
		/// request goes out per call.
		/// </summary>
		public void Get7DaysGift()
		{
			if (!PlayerManager.Instance.SignInMgr.TodaySignedWeek) {
				List<SignIn> list = PlayerManager.Instance.SignInMgr.SignInWeekList;
				foreach (var item in list) {
					if (!item.Signed) {
						Protocol_activity.SignIn (2);
						break;
					}
				}
			}
		}
	}
}
