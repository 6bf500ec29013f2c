/*
 * Fills a one-item offer dialog and keeps its two callbacks until a button answers. SetInfo must
 * come first, since it stores the callbacks that the confirm and cancel methods run after closing
 * this panel by its instance id.
 */
using System;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The dialog offering one item (e.g. better equipment to wear): the question, the item, a
    /// confirm button; confirming or closing closes it and runs the matching callback.
    /// </summary>
    public class UIBinderCheckDialog_OneBtn : UIBinder
    {
        /// <summary>
        /// Either callback may be null; its button then only closes the dialog.
        /// </summary>
        private Action onConfirm;
        private Action onCancel;

        public UIBinderCheckDialog_OneBtn( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void SetInfo( string title, Item item, Action onConfirm, Action onCancel, string confirmTxt )
        {
            this.onConfirm = onConfirm;
            this.onCancel = onCancel;
            onUpdateTxt( (int)UIHandler.Objs_CheckDialog_OneBtn.Txt_Title, title );
            onUpdateTxt( (int)UIHandler.Objs_CheckDialog_OneBtn.Txt_ConfirmBtn, confirmTxt );
            // With a null item, the description text and item slot are not filled and keep
            // whatever they showed before.
            if ( item != null )
            {
                onUpdateTxt( (int)UIHandler.Objs_CheckDialog_OneBtn.Txt_Des, item.Name );
                onUpdateSonItem( (int)UIHandler.Objs_CheckDialog_OneBtn.SonItem_Item, item );
            }
        }

        public void CallConfirmRegistMethod()
        {
            // The panel is closed before the callback runs, so the callback works with this dialog
            // already closed.
            UIHub.instance.CloseUI( insID );
            if ( onConfirm != null )
            {
                onConfirm();
            }
        }

        public void CallCancelRegistMethod()
        {
            UIHub.instance.CloseUI( insID );
            if ( onCancel != null )
            {
                onCancel();
            }
        }
    }
}
