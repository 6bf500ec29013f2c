namespace WelriLix.Module.UI {
	/// <summary>
	/// 用于界面跳转的处理类
	/// </summary>

	public class UIJumper {
		public UIJumper() {
		}
	}
}
