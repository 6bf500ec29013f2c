/*
 * Takes the pet once from TD "PetSource_InPetDetail", removing the key, and shows it in the sub
 * item; without the key nothing is filled. The piece id derived from the pet drives the name and
 * icon lookup, the owned over needed count and the sources list.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Where a pet's pieces come from (TD "PetSource_InPetDetail"): the pet, the pieces owned and
    /// the places that give them.
    /// </summary>
    public class UIBinderPetSource : UIBinder
    {
        public UIBinderPetSource( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            if ( !TD.obj.ContainsKey( "PetSource_InPetDetail" ) )
            {
                return;
            }
            pet_info pet = (pet_info)TD.obj["PetSource_InPetDetail"];
            TD.obj.Remove( "PetSource_InPetDetail" );
            onUpdateSonItem( (int)UIHandler.Objs_PetSource.Con_SonPetItem, pet );
            int pieceId = UIFeaturePet.GetPetPieceId( pet.pet_id );
            item_config piece;
            // If the piece has no item config its name and icon stay as they were, but the count
            // and sources are still filled.
            if ( PrototypeStorage.Instance.dict_item_config.TryGetValue( pieceId, out piece ) )
            {
                onUpdateTxt( (int)UIHandler.Objs_PetSource.Txt_PieceName, piece.name );
                onUpdateImg( (int)UIHandler.Objs_PetSource.Img_Count, piece.icon );
            }
            onUpdateTxt( (int)UIHandler.Objs_PetSource.Txt_Count, UIFeaturePet.GetPetPieceCount( pieceId ) + "/" + UIFeaturePet.GetPetStarUpNeedPieceCount( pet ) );
            // The item is created only to read its Sources; when creation gives null the list is
            // left unfilled.
            GameSystem.ItemSystem.Item pieceItem = GameSystem.ItemSystem.ItemManager.Instance.CreateItem( pieceId );
            if ( pieceItem != null )
            {
                onUpdateLst( (int)UIHandler.Objs_PetSource.Lst_Resources, pieceItem.Sources );
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }
    }
}
