namespace WelriLix.Business.UI
{
    /// <summary>
    /// Action ids of the friend and sweep panels by meaning; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public static class UIActionEvent
    {
        public enum FriendMain
        {
            SelectTab = (int)UIHandler.Evts_FriendMain.Tabs_Menu,
            Close = (int)UIHandler.Evts_FriendMain.Btn_Close,
            AddFriend = (int)UIHandler.Evts_FriendMain.Btn_Add,
            ShowDeleteFriendUI = (int)UIHandler.Evts_FriendMain.Btn_Delete,
            DeleteFriend = (int)UIHandler.Evts_FriendMain.Btn_DeleteFriend,
            ReplacePet = (int)UIHandler.Evts_FriendMain.Btn_Replace,
            BackTo = (int)UIHandler.Evts_FriendMain.Btn_Back,
            GetAllAward = (int)UIHandler.Evts_FriendMain.Btn_GetAward,
            AcceptAllFriendApply = (int)UIHandler.Evts_FriendMain.Btn_AcceptAll,
            RefuseAllFriendApply = (int)UIHandler.Evts_FriendMain.Btn_RefuseAll,
            FrontToFriendShipStrengthDes = (int)UIHandler.Evts_FriendMain.Btn_FriendShipStrengthDes,
        }
        public enum AddFriend
        {
            Search = (int)UIHandler.Evts_AddFriend.Btn_Search,
            ReplaceFriendLst = (int)UIHandler.Evts_AddFriend.Btn_Replace,
            CloseAddFriend = (int)UIHandler.Evts_AddFriend.Btn_Close,
            Imput_UserNameOrId = (int)UIHandler.Evts_AddFriend.Imput_UserNameOrId,
        }
        public enum ItemAddFriend
        {
            AddFriend = (int)UIHandler.Evts_ItemAddFriend.Btn_AddFriend,
        }
        public enum ItemFriend
        {
            SendGift = (int)UIHandler.Evts_ItemFriend.Btn_SendGift,
            SayHello = (int)UIHandler.Evts_ItemFriend.Btn_SayHello,
        }
        public enum ItemReceivedGift
        {
            ReceivedNormalGift = (int)UIHandler.Evts_ItemReceivedGift.Btn_GetNormalGift,
            ReceivedDiamondGift = (int)UIHandler.Evts_ItemReceivedGift.Btn_GetDiamondGift,
            SayHello = (int)UIHandler.Evts_ItemReceivedGift.Btn_InReturn,
        }
        public enum ItemFriendHelper
        {
            GetAward = (int)UIHandler.Evts_ItemFriendHelper.Btn_GetAward,
        }
        public enum ItemFriendStrength
        {
            StrengthBuf = (int)UIHandler.Evts_ItemFriendStrength.Btn_StrengthBuf,
            StrengthBuf1 = (int)UIHandler.Evts_ItemFriendStrength.Btn_HightStrengthBuf,
        }
        public enum ItemFriendApply
        {
            AcceptFriend = (int)UIHandler.Evts_ItemFriendApply.Btn_Accept,
            RefuseFriend = (int)UIHandler.Evts_ItemFriendApply.Btn_Refuse,
        }
        public enum ItemDeleteFriend
        {
            SelectDeleteFriend = (int)UIHandler.Evts_ItemDeleteFriend.Tog_Select,
        }
        public enum ItemFriendInfo
        {
            SelectUser = (int)UIHandler.Evts_ItemFriendInfo.Btn_Select,
        }
        public enum ItemFriendPetInfo
        {
            SelectPet = (int)UIHandler.Evts_ItemFriendPetInfo.Btn_Select,
        }
        public enum SelectHelpPet
        {
            Confirm = (int)UIHandler.Evts_SelectHelpPet.Btn_Confirm,
            Close = (int)UIHandler.Evts_SelectHelpPet.Btn_Close,
        }
        public enum SelectSweepNum
        {
            Add = (int)UIHandler.Evts_SelectSweepNum.Btn_Add,
            DoSweep = (int)UIHandler.Evts_SelectSweepNum.Btn_Sweep,
            ReduceNum = (int)UIHandler.Evts_SelectSweepNum.Btn_Reduce,
            Close = (int)UIHandler.Evts_SelectSweepNum.Btn_Close,
        }
    }

    /// <summary>
    /// Action ids of PetDetailInfo; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetDetailInfoActionID
    {
        close = (int)UIHandler.Evts_PetDetailInfo.Btn_Close,
        Source = (int)UIHandler.Evts_PetDetailInfo.Btn_Source,
        ChangePet = (int)UIHandler.Evts_PetDetailInfo.Btn_ChangePet,
        Refining = (int)UIHandler.Evts_PetDetailInfo.Btn_Refining,
        UpStar = (int)UIHandler.Evts_PetDetailInfo.Btn_UpStar,
        WakeUp = (int)UIHandler.Evts_PetDetailInfo.Btn_WakeUp,
        GetSource = (int)UIHandler.Evts_PetDetailInfo.Btn_GetPiece,
        FitSkills = (int)UIHandler.Evts_PetDetailInfo.Btn_FitSkills,
        Feed = (int)UIHandler.Evts_PetDetailInfo.Btn_Feed,
        DoActive = (int)UIHandler.Evts_PetDetailInfo.Btn_Active,
    }

    /// <summary>
    /// Action ids of ItemPetMission; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemPetMissionActionID
    {
        ToMissionDetail = (int)UIHandler.Evts_ItemPetMission.Btn_ToMissionDetail,
        ToGetAward = (int)UIHandler.Evts_ItemPetMission.Btn_Prise,
        QuickFinished = (int)UIHandler.Evts_ItemPetMission.Btn_Left,
    }

    /// <summary>
    /// Action ids of ItemPetSlot; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemPetSlotActionID
    {
        DoAddOrReplace = (int)UIHandler.Evts_ItemPetSlot.Btn_AddOrReplace,
    }

    /// <summary>
    /// Action ids of ItemPet_InPetStorage; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemPet_InPetStorageActionID
    {
        DoActivite = (int)UIHandler.Evts_ItemPet_InPetStorage.Btn_Activite,
        DoUpgrade = (int)UIHandler.Evts_ItemPet_InPetStorage.Btn_Upgrade,
        ToPetDetail = (int)UIHandler.Evts_ItemPet_InPetStorage.Btn_ToDetail,
        ToWakeUp = (int)UIHandler.Evts_ItemPet_InPetStorage.Btn_WakeUp,
        ToPetSource = (int)UIHandler.Evts_ItemPet_InPetStorage.Btn_ToGetPiece,
    }

    /// <summary>
    /// Action ids of ItemSeekAttr_InPetRefiningSeekAttrLst; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemSeekAttr_InPetRefiningSeekAttrLstActionID
    {
        DoSelect = (int)UIHandler.Evts_ItemSeekAttr_InPetRefiningSeekAttrLst.Tog_Select,
    }

    /// <summary>
    /// Action ids of ItemSeekSkill_InPetRefiningSeekSkillLst; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemSeekSkill_InPetRefiningSeekSkillLstActionID
    {
        DoSelect = (int)UIHandler.Evts_ItemSeekSkill_InPetRefiningSeekSkillLst.Tog_Select,
    }

    /// <summary>
    /// Action ids of ItemSource; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum ItemSourceActionID
    {
        DisCharge = (int)UIHandler.Evts_ItemSource.Btn_Go,
    }

    /// <summary>
    /// Action ids of Item_InSelectMissionPet; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum Item_InSelectMissionPetActionID
    {
        Select = (int)UIHandler.Evts_Item_InSelectMissionPet.Tog_Select,
    }

    /// <summary>
    /// Action ids of PetFitSkill; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetFitSkillActionID
    {
        DisCharge = (int)UIHandler.Evts_PetFitSkill.Btn_Close,
    }

    /// <summary>
    /// Action ids of PetMain; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetMainActionID
    {
        ToWarehouse = (int)UIHandler.Evts_PetMain.Btn_Warehouse,
        Seek = (int)UIHandler.Evts_PetMain.Btn_Seek,
    }

    /// <summary>
    /// Action ids of PetRefining; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetRefiningActionID
    {
        DisCharge = (int)UIHandler.Evts_PetRefining.Btn_Close,
        Refining = (int)UIHandler.Evts_PetRefining.Btn_Refining,
    }

    /// <summary>
    /// Action ids of PetRefiningSuccess; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetRefiningSuccessActionID
    {
        Close1 = (int)UIHandler.Evts_PetRefiningSuccess.Btn_Close,
        Close2 = (int)UIHandler.Evts_PetRefiningSuccess.Btn_MakeSure,
    }

    /// <summary>
    /// Action ids of PetRisingStar; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetRisingStarActionID
    {
        DisCharge = (int)UIHandler.Evts_PetRisingStar.Btn_Close,
        UpStar = (int)UIHandler.Evts_PetRisingStar.Btn_UpStar,
    }

    /// <summary>
    /// Action ids of PetRisingStarSuccess; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetRisingStarSuccessActionID
    {
        DisCharge = (int)UIHandler.Evts_PetRisingStarSuccess.Btn_Close,
        UpStar = (int)UIHandler.Evts_PetRisingStarSuccess.Btn_MakeSure,
    }

    /// <summary>
    /// Action ids of PetSource; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetSourceActionID
    {
        DisCharge = (int)UIHandler.Evts_PetSource.Btn_Close,
    }

    /// <summary>
    /// Action ids of PetStorage; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetStorageActionID
    {
        Close = (int)UIHandler.Evts_PetStorage.Btn_Close,
    }

    /// <summary>
    /// Action ids of PetTreasureHuntDetail; each is the panel's UIHandler.Evts_ value.
    /// </summary>
    public enum PetTreasureHuntDetailActionID
    {
        Close = (int)UIHandler.Evts_PetTreasureHuntDetail.Btn_Close,
    }
}
