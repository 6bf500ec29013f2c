using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The loading bar, kept open and shown again for each load: its progress, the line under it
    /// and, for the server's data, the logo.
    /// </summary>
    public class UIBinderLoading : UIBinder
    {
        public UIBinderLoading( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public string desc
        {
            set { onUpdateTxt( (int)UIHandler.Objs_Loading.Txt_Desc, value ); }
        }

        public void SetVisual( bool isShow )
        {
            var h = holder;
            if ( h != null )
            {
                UIHub.instance.ToggleItem( h.gameObject, isShow );
            }
        }

        public void SetType( UIEnum_LoadingTyp typ )
        {
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_Loading.Con_Logo, typ == UIEnum_LoadingTyp.FromServer );
        }

        public void SetProg( float prog )
        {
            onUpdateProgress( (int)UIHandler.Objs_Loading.Prog_Loader, prog, 1f );
            onUpdateTxt( (int)UIHandler.Objs_Loading.Txt_TipDesc, ( prog * 100f ).ToString( "0" ) + "%" );
        }
    }
}
