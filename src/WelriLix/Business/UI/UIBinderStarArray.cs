/*
 * Drives the star array panel by stepping through the unlocked star formations one at a time. For
 * the current one it shows the title, art, effect, unlock rows and buttons, plus the equipment
 * slots. CurrentStarIndex is a 1-based position into starList; ClickLeft and ClickRight move it,
 * and each move rebuilds the view through UpdateStarInfo. ClickActive and ClickDouble send
 * requests and raise _ActiveByServer, which makes the next redraw, such as UpdateStarInfoByServer,
 * play the effect once.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
using WelriLix.Util.Timers;

namespace WelriLix.Business.UI
{	
	public class UIBinderStarArray : UIBinder {
		/// <summary>
		/// ClickActive or ClickDouble sets this after sending a request, and the next
		/// UpdateStarInfo clears it. So Action1 restarts only on the first redraw after a request.
		/// </summary>
		bool _ActiveByServer = false;
		List<formation_config> starList = new List<formation_config>();
		int StarCount;
		formation_config CurrentStar;
		/// <summary>
		/// The counter shows it as CurrentStarIndex/StarCount, and starList is read at
		/// CurrentStarIndex - 1.
		/// </summary>
		int CurrentStarIndex = 1;

		string _DoubleKey = string.Empty;
		private formation_unlock_config Currentformationunlockconfig;
		private string _LeftNewKey = string.Empty;
		private string _RightNewKey = string.Empty;

		public UIBinderStarArray(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {}

		string _StarTitle {
			set {
				onUpdateTxt (5, value);
			}
		}

		string _StarIcon {
			set {
				onUpdateImg (10, value);
			}
		}

		string _NameIcon {
			set {
				onUpdateImg (20, value);
			}
		}

		/// <summary>
		/// Shows exactly one of widgets 14 to 19 for a value from 1 to 6. Any other value, such as
		/// 0, hides all six.
		/// </summary>
		int StarEffect {
			set {
				onUpdateState_ShowOrHide (14, value == 1);
				onUpdateState_ShowOrHide (15, value == 2);
				onUpdateState_ShowOrHide (16, value == 3);
				onUpdateState_ShowOrHide (17, value == 4);
				onUpdateState_ShowOrHide (18, value == 5);
				onUpdateState_ShowOrHide (19, value == 6);
			}
		}

		void ActiveEffect() {
			onUpdateState (14, UIStateType.Action1);
			onUpdateState (15, UIStateType.Action1);
			onUpdateState (16, UIStateType.Action1);
			onUpdateState (17, UIStateType.Action1);
			onUpdateState (18, UIStateType.Action1);
			onUpdateState (19, UIStateType.Action1);
		}

		void SkipEffect() {
			onUpdateSkipAnim (14, UIStateType.Action1);
			onUpdateSkipAnim (15, UIStateType.Action1);
			onUpdateSkipAnim (16, UIStateType.Action1);
			onUpdateSkipAnim (17, UIStateType.Action1);
			onUpdateSkipAnim (18, UIStateType.Action1);
			onUpdateSkipAnim (19, UIStateType.Action1);
		}

		string _Icon {
			set {
				onUpdateImg (22, value);
				onUpdateImg (23, value);
				onUpdateImg (24, value);
				onUpdateImg (25, value);
				onUpdateImg (26, value);
				onUpdateImg (27, value);
			}
		}

		#region implemented abstract members of UIBinder
		public override void OnStart() {
			base.OnStart ();

			onUpdateName (7, DataParserHelper.getMessage(4433));
			onUpdateName (8, DataParserHelper.getMessage(4434));
			onUpdateName (12, DataParserHelper.getMessage (4314));

			starList =  UIFeatureStarArray.GetunLockedStarArrayList ();
			StarCount = starList.Count;

			if (StarCount > 0) {
				// Opens on the last unlocked formation. With 4 entries the index becomes 4, the
				// counter reads 4/4 and widget 3 is hidden.
				CurrentStarIndex = starList.Count;
				UpdateStarInfo (starList [CurrentStarIndex - 1].id);
			} else {
				// With nothing unlocked, the title is cleared and widgets 1, 3, 7, 8, 10 and the
				// counter are hidden. The equipment list is still filled below.
				_StarTitle = string.Empty;
				onUpdateState_ShowOrHide (7, false);
				onUpdateState_ShowOrHide (8, false);
				onUpdateState_ShowOrHide (1, false);
				onUpdateState_ShowOrHide (3, false);
				onUpdateState_ShowOrHide (10, false);
				onUpdateState_ShowOrHide (21, false);
			}
			UpdateEquips ();
		}
		#endregion

		public void UpdateStarInfoByServer()
		{
			UIHudText_ValsChangeTip.delay = 3.0f;
			UIFeatureCommon.ShowModifiedAttributePairStrings ();

			UpdateStarInfo (starList[CurrentStarIndex-1].id);
		}

		public void UpdateStarInfo(int StarId) {
			CurrentStar = UIFeatureStarArray.GetStarFormationByStarId (StarId);
			// 当前位数
			onUpdateTxt(21,CurrentStarIndex.ToString() + "/" + StarCount.ToString());

			// 星阵名
			_StarTitle = CurrentStar.name;

			// 设置大图图标
			onUpdateState_ShowOrHide(10, true);
			_Icon = "UI_Anim_xingzhen_tuxing_" + CurrentStar.id;
			_StarIcon = UIFeatureStarArray.GetFormationIconByFormationConfig (CurrentStar);

			// 星数
			string starCount = DataParserHelper.getMessage (8011);
			starCount = starCount.Replace ("%num%", CurrentStar.id.ToString());
			onUpdateTxt (13, starCount);

			// 当前星阵特效
			StarEffect = UIFeatureStarArray.GetEffectIndex(CurrentStar.id);

			// Action1 is skipped on widgets 14 to 19 every time, and only a redraw raised by a
			// server request starts it again.
			SkipEffect ();

			if (_ActiveByServer) {
				ActiveEffect ();
			}
			
			_ActiveByServer = false;

			_NameIcon = "UI_Anim_xingzhen_zi_" + CurrentStar.id.ToString();

			if (CurrentStarIndex == 1) {
				onUpdateState_ShowOrHide (1, false);
			} else {
				onUpdateState_ShowOrHide (1, true);
			}

			if (CurrentStarIndex == StarCount) {
				onUpdateState_ShowOrHide (3, false);
			} else {
				onUpdateState_ShowOrHide (3, true);
			}

			// Add runs for every star shown, but these fields keep only the latest pair, so OnEnd
			// removes the last star's keys. For star 7 they are "41_7" and "42_7".
			_LeftNewKey = "41_" + StarId;
			_RightNewKey = "42_" + StarId;
			UIFeatureNew.instance.Add (_LeftNewKey, insID, 2, false);
			UIFeatureNew.instance.Add (_RightNewKey, insID, 4, false);

			// 临时激活列表
			List<formation_unlock_config> TDList = UIFeatureStarArray.GetformationUnlockListInOneStarByStarId (StarId);
			this.onUpdateLst<formation_unlock_config> (9, TDList);

			onUpdateState_ShowOrHide (13, false);


			// When CheckFormationCanDouble passes, widget 8 is shown and widget 7 hidden.
			// Otherwise the branch below chooses between them.
			if (UIFeatureStarArray.CheckFormationCanDouble (CurrentStar)) {
				onUpdateState_ShowOrHide (8, true);
				if (!UIFeatureStarArray.CheckFormationCanDouble (CurrentStar)) {
					onUpdateState_ShowOrHide (13, true);
					onUpdateState (8, UIStateType.Disable);
				} else {
					onUpdateState (8, UIStateType.Enable);
				}
				onUpdateState_ShowOrHide (7, false);
			} else {
				_DoubleKey = "40_" + CurrentStar.id.ToString() + "_0";
				UIFeatureNew.instance.Add (_DoubleKey, insID, 11, false);

				// ClickActive reads this field, and only this branch assigns it, so it keeps the
				// config of the last star that reached here.
				Currentformationunlockconfig = UIFeatureStarArray.GetCurrentformationunlockconfig (CurrentStar);

				onUpdateState_ShowOrHide (7, UIFeatureStarArray.CheckShowActiveButton (CurrentStar));
				// Widget 7 takes priority: when it shows, widget 8 is hidden, and widget 7 is
				// enabled only if the unlock conditions are met.
				if (UIFeatureStarArray.CheckShowActiveButton (CurrentStar)) {
					onUpdateState_ShowOrHide (8, false);
					if (UIFeatureStarArray.CheckFormationUnLockCanActive (Currentformationunlockconfig)) {
						onUpdateState (7, UIStateType.Enable);
					} else {
						onUpdateState (7, UIStateType.Disable);
					}
				} else {
					// Without widget 7, widget 8 shows when CheckShowDoubleButton allows it. It is
					// disabled, with widget 13 shown, while the formation cannot be doubled yet.
					onUpdateState_ShowOrHide (8, UIFeatureStarArray.CheckShowDoubleButton (CurrentStar));
					if (UIFeatureStarArray.CheckShowDoubleButton (CurrentStar)) {
						if (!UIFeatureStarArray.CheckFormationCanDouble (CurrentStar)) {
							onUpdateState_ShowOrHide (13, true);
							onUpdateState (8, UIStateType.Disable);
						} else {
							onUpdateState (8, UIStateType.Enable);
						}
					}
				}
			}
		}

		public void UpdateEquips() {
			List<EquipmentSlot> equipList = UIFeatureStarArray.GetEquipSlotList ();
			this.onUpdateLst<EquipmentSlot> (6, equipList);
		}
		
		public void ClickLeft() {
			// Together with ClickRight's check against StarCount, this keeps the index within 1 to
			// StarCount.
			if (CurrentStarIndex == 1) {
				return;
			}

			CurrentStarIndex--;
			UpdateStarInfo(starList[CurrentStarIndex-1].id);
		}
		
		public void ClickRight() {
			if (CurrentStarIndex == StarCount) {
				return;
			}

			CurrentStarIndex++;
			UpdateStarInfo(starList[CurrentStarIndex-1].id);
		}
        public void ClickActive()
        {
			if (UIFeatureStarArray.CheckFormationUnLockCanActive (Currentformationunlockconfig)) {
				// Attributes are saved before the unlock request is sent, and
				// UpdateStarInfoByServer later calls ShowModifiedAttributePairStrings.
				UIFeatureCommon.SaveCharacterAttribute ();

				Protocol_character.FormationUnlock (Currentformationunlockconfig.id);
				_ActiveByServer = true;
			} else {
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4436));
			}
        }

        public void ClickDouble()
        {
            if (UIFeatureStarArray.CheckFormationCanDouble(CurrentStar))
            {
                Protocol_character.FormationDouble(CurrentStar.id);
                _ActiveByServer = true;
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4436));
            }
        }

        public void ShowRule()
        {
			TD.val ["StarArrayRule_StarArray"] = 1;
            UIHub.instance.LoadUI(UIPanelType.Rule);
        }
		public override void OnBtnClose ()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI (insID);
		}

		public override void OnEnd ()
		{
			base.OnEnd();

			UIFeatureNew.instance.Remove (_LeftNewKey, insID, 2, false);
			UIFeatureNew.instance.Remove (_RightNewKey, insID, 4, false);

			UIFeatureNew.instance.Remove (_DoubleKey, insID, 11, false);
		}
	}
}
