/*
 * Shows one offline-reward row from a Pair of strings passed to OnStart. The first string goes to
 * text 1 and the second to text 2; a non-Pair argument leaves both untouched.
 */
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderItemOffLineAward : UIBinder
    {
        private Pair<string, string> pair;
        
        public UIBinderItemOffLineAward(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
            
            pair = info as Pair<string, string>;
            if (pair != null)
            {
                onUpdateTxt(1, pair.first);
                onUpdateTxt(2, pair.second);
            }
        }
    }
}
