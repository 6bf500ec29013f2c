/*
 * Shows one fight attribute line built from a single "title+value" string.
 */
using System;

using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFightAttr : UIBinder
    {
        #region properties
        string _Title
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }
        string _Value
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        #endregion
        public UIBinderItemFightAttr(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        public override void OnStart(object info)
        {
            base.OnStart(info);
            string s = info as string;
            // "Attack+120" gives the title "Attack" and the value "+120"; the code expects exactly
            // one '+'.
            string[] sArr = s.Split('+');
            this._Title = sArr[0];
            this._Value = "+"+sArr[1];
        }
    }
}
