/*
 * Starts the login server fetch, either at once or, when splash-by-UI is on, after showing slot 1
 * for splashUIShowTime seconds.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Util.Timers;
namespace WelriLix.Business.UI
{
	public class UIBinderSplashMain : UIBinder
	{
		public UIBinderSplashMain(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{

		}

		public override void OnStart ()
		{
			base.OnStart ();
			
			if (GameEntry.instance.isShowSplashByUI) {
				onUpdateState(1, UIStateType.Show);
				// Seconds are converted to milliseconds, so 2.5 gives 2500. The callback removes
				// its own watcher before hiding the splash.
				TimeWatcher.instance.AddWatcher ("UI_Login_CheckServer", (uint)(GameEntry.instance.splashUIShowTime * 1000), false, () => {
					TimeWatcher.instance.RemoveWatcher("UI_Login_CheckServer");
					onUpdateState(1, UIStateType.Hide);
					UIScene_Login.instance.GetServerData();
				}, true);
			} else {
				UIScene_Login.instance.GetServerData();
			}
		}
	}
}
