/*
 * Fills one row of a star formation's unlock list from a formation_unlock_config. OnStart writes
 * the fixed texts, the condition with the equip count and level, and the attribute bonuses. It
 * then registers a new-marker key and calls UpdateInfo to pick the row's state, and OnEnd removes
 * that same key. Each setter-only property maps one value onto numbered widgets.
 */
using GameSystem;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
	public class UIBinderItemStarFunctionInfo : UIBinder {
		private formation_unlock_config formationunlockconfig;
		private string _NewKey = string.Empty;

		public UIBinderItemStarFunctionInfo (int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {}

		string _Condition {
			set {
				onUpdateTxt (1, value);
			}
		}

		string _Result {
			set {
				onUpdateTxt (2, value);
			}
		}

		string _Double {
			set {
				onUpdateTxt (3, value);
			}
		}

		bool _IsDouble {
			set {
				
				onUpdateState_ShowOrHide (8, value);
				onUpdateState_ShowOrHide (9, !value);
			}
		}

		/// <summary>
		/// 0 未解锁 1可解锁 2已解锁
		/// </summary>
		int _Status {
			// All three status widgets are hidden first, so exactly one shows for 0, 1 or 2 and
			// none shows for any other value. Status 1 maps to widget 7 and status 2 to widget 6.
			set {
				onUpdateState_ShowOrHide (5, false);
				onUpdateState_ShowOrHide (6, false);
				onUpdateState_ShowOrHide (7, false);

				switch (value) {
				case 0:
					onUpdateState_ShowOrHide (5, true);
					break;
				case 1:
					onUpdateState_ShowOrHide (7, true);
					break;
				case 2:
					onUpdateState_ShowOrHide (6, true);
					break;
				}
			}
		}

		public override void OnStart (object info) {
			base.OnStart(info);

			formationunlockconfig = info as formation_unlock_config;

			onUpdateTxt (10, DataParserHelper.getMessage(10035));

			// For formation 3 and index 2 the key is "40_3_2", and OnEnd passes this same key to
			// Remove.
			_NewKey = "40_" + formationunlockconfig.formation + "_"+formationunlockconfig.index;
			UIFeatureNew.instance.Add (_NewKey, insID, 4, false);

			// 是否可提升
			_Double = DataParserHelper.getMessage(4432);

			// 条件
			string condition = DataParserHelper.getMessage (4435);
			condition = condition.Replace ("%num1%", formationunlockconfig.equip_num.ToString());
			condition = condition.Replace ("%num2%", formationunlockconfig.equip_level.ToString());
			_Condition = condition;

			// 加成
			List<id_and_num> slList =  DataParserHelper.getIdAndNumsFromString(formationunlockconfig.attrib);
			string resultStr = string.Empty;
			for (int i = 0; i < slList.Count; i++) {
				resultStr += ActorStatTypeDatabase.Instance.GetStatDisplayName((ActorStatType)slList [i].id);
				resultStr += "+"+ slList [i].num.ToString () + DataParserHelper.getMessage(4455);
			}
			// Drops the final character of the joined text, which is the end of message 4455
			// appended after the last bonus.
			_Result = resultStr.Substring(0, resultStr.Length-1);

			UpdateInfo ();
		}

		public void UpdateInfo() {
			formation_config formationconfig = UIFeatureStarArray.GetFormationConfigByID(formationunlockconfig.formation);
			formation_info y =  UIFeatureStarArray.GetForMationInfoById(formationconfig.id);

			_IsDouble = false;

			if (y != null) {
				// 已点亮
				if (formationunlockconfig.index <= y.unlock_progress) {
					_Status = 2;
					_IsDouble = y.is_double == 1;
				} else {
					// 检查点亮点亮条件集
					if (UIFeatureStarArray.CheckFormationUnLockCanActive(formationunlockconfig)) {
						_Status = 1;
					} else {
						_Status = 0;
					}
					_IsDouble = false;
				}
			} else {
				// 检查点亮点亮条件集
				if (UIFeatureStarArray.CheckFormationUnLockCanActive(formationunlockconfig)) {
					_Status = 1;
				} else {
					_Status = 0;
				}
				_IsDouble = false;
			}
		}

		public override void OnEnd ()
		{
			base.OnEnd();

			UIFeatureNew.instance.Remove (_NewKey, insID, 4, false);
		}
	}
}
