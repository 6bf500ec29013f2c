/*
 * Binds a monster_config passed as info to a list item, sending its icon name to image slot 1 when
 * the item starts.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderItemMonster : UIBinder
	{
		private monster_config monster;

		public UIBinderItemMonster (int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
		{

		}

		private string _Icon { set { onUpdateImg (1, value); } }

		override public void OnStart (object info)
		{
			base.OnStart ();
			monster = info as monster_config;
			_Icon = monster.icon;
		}
	}
}
