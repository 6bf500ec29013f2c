/*
 * Drives the pet feeding panel using the pet stored under the "FeedPet_InPetDetail" key of TD.obj,
 * which the food item binders read as well. OnStart shows that pet and the player's pet food list.
 * While a long-press feed runs, the "FeedPetFood_FeedExp" key exists in TD.val and
 * OnUpdatePetByFeedFood redraws only the pet slot. OnEnd removes both keys.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;


namespace WelriLix.Business.UI
{
    public class UIBinderFeedPet : UIBinder
    {
        #region properties
        string _QuickFeedDes
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        string _FeedDes
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        #endregion
        pet_info pet;
        
        public UIBinderFeedPet(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        override public void OnStart()
        {
            base.OnStart();
            this._QuickFeedDes = DataParserHelper.getMessage(4348);
            this._FeedDes = DataParserHelper.getMessage(4349);
            pet = (pet_info)TD.obj["FeedPet_InPetDetail"];
            // With no pet stored, the panel keeps its two texts but shows no pet slot and no food
            // list.
            if (pet == null)
                return;
            this.OnUpdatePet();
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
        public void OnUpdatePet()
        {
            // Looks the pet up again by id, so the slot shows the current record rather than the
            // stored object; pet must already be set.
            pet = UIFeaturePet.GetPetInfoByPetId(pet.pet_id);
            this.onUpdateLst<item_info>(4, UIFeaturePet.GetMyPetFood());
            this.onUpdateSonItem<pet_info>(1, pet);
        }
        public void OnUpdatePetByFeedFood()
        {
            // The key exists only between the start and the end of a long press, so this redraw is
            // skipped at other times.
            if (TD.val.ContainsKey("FeedPetFood_FeedExp"))
            {
                this.onUpdateSonItem<pet_info>(1, pet);
            }
        }
        public override void OnEnd()
        {
            base.OnEnd();
            if (TD.obj.ContainsKey("FeedPet_InPetDetail"))
            {
                TD.obj.Remove("FeedPet_InPetDetail");
            }
            if (TD.val.ContainsKey("FeedPetFood_FeedExp"))
            {
                TD.val.Remove("FeedPetFood_FeedExp");
            }
        }
    }
}
