/*
 * Shows one stat row from an ActorStat: its display name with a trailing colon goes to text 1, and
 * its value goes to text 2.
 */
using GameSystem;
using TD = WelriLix.Module.Data.TD;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemText:UIBinder
    {
        public UIBinderItemText(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

        #region Setter And Getter
        private string _Name
        {
            set
            {
                onUpdateTxt(1, value);
            }
        }
        private string _Value
        {
            set
            {

                onUpdateTxt(2, value);
            }
        }
        #endregion

        #region Override Function
        public override void OnStart(object itemData)        
        {
            base.OnStart(itemData);
            ActorStat actorstat = itemData as ActorStat;
            // The argument must be an ActorStat; otherwise the as-cast yields null and reading its
            // members throws.
            this._Name = actorstat.DisplayName + ":";
            this._Value = actorstat.StatValue.ToString();
        }
    
        #endregion


    }
}
