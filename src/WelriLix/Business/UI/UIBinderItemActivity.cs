/*
 * Draws one row of the activity list from the activity_config passed to OnStart. It registers a
 * new-mark key "3_<id>" on slot 1 and, when task_filter is 10 to 14, a task key on slot 3. Any
 * other filter hides object 3. SelectActivity broadcasts the id and sends TipsRead(3) if the
 * new-mark tip is still set. OnEnd removes both registrations, matching OnStart.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
	public class UIBinderItemActivity : UIBinder {
		#region Methods

		public UIBinderItemActivity(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID) {
		}

		string _TaskActivityKey = string.Empty;
		string _NewActivityKey = string.Empty;

		#region 生命周期

		private activity_config _ActivityBase;

		private string _ActivityTitle {
			set { onUpdateTxt(2, value); }
		}

		public override void OnStart(object info) {
			base.OnStart(info);
			_ActivityBase = info as activity_config;
			_NewActivityKey = "3_" + _ActivityBase.id.ToString();
			UIFeatureNew.instance.Add(_NewActivityKey, insID, 1);
			if (_ActivityBase.task_filter == 10) {
				_TaskActivityKey = "46";
			}
			else if (_ActivityBase.task_filter == 11) {
				_TaskActivityKey = "47";
			}
			else if (_ActivityBase.task_filter == 12) {
				_TaskActivityKey = "48";
			}
			else if (_ActivityBase.task_filter == 13) {
				_TaskActivityKey = "50";
			}
			else if (_ActivityBase.task_filter == 14) {
				_TaskActivityKey = "58";
			}
			else {
				onUpdateState_ShowOrHide(3, false);
			}
			if (_TaskActivityKey != string.Empty) {
				UIFeatureNew.instance.Add(_TaskActivityKey, insID, 3);
			}
			_ActivityTitle = _ActivityBase.name;
		}

		#endregion

		public void SelectActivity() {
			UINotifyMgr.Broadcast("SelectedActivityId_InActivity", _ActivityBase.id);
			// 点击新活动标记

			if (UIFeatureTips.getTipsValue(_NewActivityKey) > 0) {
				Protocol_character.TipsRead(3, string.Empty);
			}
		}

		public override void OnEnd() {
			base.OnEnd();
			UIFeatureNew.instance.Remove(_NewActivityKey, insID, 1);
			if (_TaskActivityKey != string.Empty) {
				UIFeatureNew.instance.Remove(_TaskActivityKey, insID, 3);
			}
		}

		#endregion
	}
}
