/*
 * Takes the pet once from TD "RisingStarPet_InPetDetail", removing the key, then fills stars, the
 * next star number, ability changes, the level needed, pieces held over pieces needed and gold,
 * and shows the up-star button only when CheckCanUpStar allows. UpStar passes the kept pet to
 * DoPetUpStar, and ShowPetUpStarSuccess opens the success panel only for error code 0.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Raising a pet's star (TD "RisingStarPet_InPetDetail"): the stars it has, what the next star
    /// needs (level, pieces, gold) and brings; success opens PetRisingStarSuccess.
    /// </summary>
    public class UIBinderPetRisingStar : UIBinder
    {
        /// <summary>
        /// Kept after OnStart for UpStar; while null the panel is left unfilled and UpStar does
        /// nothing.
        /// </summary>
        private pet_info pet;

        public UIBinderPetRisingStar( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            if ( TD.obj.ContainsKey( "RisingStarPet_InPetDetail" ) )
            {
                pet = (pet_info)TD.obj["RisingStarPet_InPetDetail"];
                TD.obj.Remove( "RisingStarPet_InPetDetail" );
            }
            if ( pet == null )
            {
                return;
            }
            for ( int i = 0; i < 7; i++ )
            {
                // Img_Star1 has its own id and Img_Star2 onward are consecutive, so i = 3 maps to
                // Img_Star2 + 2, the fourth star; a pet with 3 stars shows stars one to three.
                onUpdateState_ShowOrHide( i == 0 ? (int)UIHandler.Objs_PetRisingStar.Img_Star1 : (int)UIHandler.Objs_PetRisingStar.Img_Star2 + i - 1, i < pet.star );
            }
            onUpdateTxt( (int)UIHandler.Objs_PetRisingStar.Txt_UpToLevel, ( pet.star + 1 ).ToString() );
            onUpdateLst( (int)UIHandler.Objs_PetRisingStar.Lst_Des, UIFeaturePet.GetPetAbilityChangeByUpStar( pet ) );
            pet_star_upgrade_config next;
            // With no config for the next star the level text keeps whatever it held.
            if ( PrototypeStorage.Instance.dict_pet_star_upgrade_config.TryGetValue( pet.star + 1, out next ) )
            {
                onUpdateTxt( (int)UIHandler.Objs_PetRisingStar.Txt_LevelNeed, next.level_limit.ToString() );
            }
            int pieces = UIFeaturePet.GetPetPieceCount( UIFeaturePet.GetPetPieceId( pet.pet_id ) );
            // Shown as owned over needed, for example 12 pieces held against 30 needed reads
            // "12/30".
            onUpdateTxt( (int)UIHandler.Objs_PetRisingStar.Txt_PieceNeed, pieces + "/" + UIFeaturePet.GetPetStarUpNeedPieceCount( pet ) );
            onUpdateTxt( (int)UIHandler.Objs_PetRisingStar.Txt_CoinNeed, UIFeaturePet.GetPetStarUpNeedGoldCount( pet ).ToString() );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_PetRisingStar.Btn_UpStar, UIFeaturePet.CheckCanUpStar( pet ) );
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }

        public void UpStar()
        {
            if ( pet != null )
            {
                UIFeaturePet.DoPetUpStar( pet );
            }
        }

        public void ShowPetUpStarSuccess( int errorCode )
        {
            if ( errorCode == 0 )
            {
                UIHub.instance.LoadUI( UIPanelType.PetRisingStarSuccess );
            }
        }
    }
}
