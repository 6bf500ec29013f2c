using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The pet warehouse: every pet (owned or to be combined from pieces) as an
    /// ItemPet_InPetStorage, and the count of those not yet got.
    /// </summary>
    public class UIBinderPetStorage : UIBinder
    {
        public UIBinderPetStorage( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            List<pet_config> all = UIFeaturePet.GetAllPetList();
            List<pet_config> notGet = UIFeaturePet.GetAllNotGetPetList();
            onUpdateLst( (int)UIHandler.Objs_PetStorage.Lst_PetPiece, all );
            onUpdateTxt( (int)UIHandler.Objs_PetStorage.Txt_NotGetPet, notGet.Count.ToString() );
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }
    }
}
