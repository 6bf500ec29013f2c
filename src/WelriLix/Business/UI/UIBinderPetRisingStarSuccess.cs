/*
 * Shows the result of a star-up from the pet id in TD.val "PetId_PetRisingStar", which is removed
 * once read. The icon is set from the id even when no pet info is found; stars and level come from
 * the current pet info. The change list compares it with the snapshot left in TD.obj, which is
 * also consumed.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The star raised: the pet (TD "PetId_PetRisingStar"), its stars and what changed against the
    /// pet before (TD "PetChangeStr_PetRisingStar"). Closing it closes the rising panel too.
    /// </summary>
    public class UIBinderPetRisingStarSuccess : UIBinder
    {
        public UIBinderPetRisingStarSuccess( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt( (int)UIHandler.Objs_PetRisingStarSuccess.Txt_MakeSure, DataParserHelper.getMessage( 4015 ) );
            if ( !TD.val.ContainsKey( "PetId_PetRisingStar" ) )
            {
                return;
            }
            // Without a new id a later opening stops after the confirm caption, since the key is
            // gone.
            int petId = (int)TD.val["PetId_PetRisingStar"];
            TD.val.Remove( "PetId_PetRisingStar" );
            onUpdateImg( (int)UIHandler.Objs_PetRisingStarSuccess.Img_PetIcon, UIFeaturePet.GetPetIcon( petId ) );
            pet_info pet = UIFeaturePet.GetPetInfoByPetId( petId );
            if ( pet == null )
            {
                return;
            }
            onUpdateTxt( (int)UIHandler.Objs_PetRisingStarSuccess.Txt_UpToLevel, pet.star.ToString() );
            for ( int i = 0; i < 7; i++ )
            {
                // Con_Star1 to Con_Star7 have consecutive ids; star i shows when i is below
                // pet.star.
                onUpdateState_ShowOrHide( (int)UIHandler.Objs_PetRisingStarSuccess.Con_Star1 + i, i < pet.star );
            }
            // The change list appears only when the earlier snapshot was left for this panel.
            if ( TD.obj.ContainsKey( "PetChangeStr_PetRisingStar" ) )
            {
                pet_info before = (pet_info)TD.obj["PetChangeStr_PetRisingStar"];
                TD.obj.Remove( "PetChangeStr_PetRisingStar" );
                onUpdateLst( (int)UIHandler.Objs_PetRisingStarSuccess.Lst_Des, UIFeaturePet.GetPetAbilityChangeStarUped( before, pet ) );
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
            UIHub.instance.CloseUI( UIPanelType.PetRisingStar );
        }
    }
}
