/*
 * Celebration panel for an equip-slot upgrade that closes itself after `delayTime` seconds through
 * a named `TimeWatcher` entry. Closing removes that entry if it is still registered, closes the
 * instance and broadcasts "UI_EquipSlotAddJewelSlot" with 0.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Timers;
using GameSystem;
using WelriLix.Util.Notify;

/*
 * 庆祝升级装备槽界面
*/
namespace WelriLix.Business.UI
{
	public class UIBinderCelebrateAddSlot : UIBinder
    {
		/// <summary>
		/// Seconds before the automatic close; converted to milliseconds for the watcher, so 2f
		/// gives 2000.
		/// </summary>
		private float delayTime = 2f;
        public UIBinderCelebrateAddSlot(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
		
        public override void OnStart()
        {
			base.OnStart();
			TimeWatcher.instance.AddWatcher("UIBinder_CelebrateAddSlot",(uint)(delayTime * 1000), false, () =>
			{
				OnBtnClose();
			}, true);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
			// A manual close before the timer fires removes the watcher, so the timed close does
			// not run again afterwards.
			if(TimeWatcher.instance.ContainKey("UIBinder_CelebrateAddSlot"))
			{
				TimeWatcher.instance.RemoveWatcher("UIBinder_CelebrateAddSlot");
			}
            UIHub.instance.CloseUI(this.insID);
			// The broadcast happens on both manual and timed closes.
			Util.Notify.NotifyMgr.Broadcast<int>("UI_EquipSlotAddJewelSlot",0);
        }
    }
}
