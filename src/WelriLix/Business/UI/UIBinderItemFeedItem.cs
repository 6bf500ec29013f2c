/*
 * Shows one pet food entry and feeds it to the pet stored under the "FeedPet_InPetDetail" key of
 * TD.obj. A tap calls FeedPet, which sends a single-item feed unless the pet has hit a level cap.
 * A long press calls StartToLongPressedFeed. OnUpdate then counts one food about every 100 ms,
 * lowers the shown stock and writes the running experience to the "FeedPetFood_FeedExp" key of
 * TD.val for the feed panel to read. The whole count goes out as one PetFeed when the press ends
 * in ClosedLongPressedFeed, or when OnUpdate reaches the cap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFeedItem : UIBinder
    {
        #region properties
        string _QualityImg
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }
        string _Icon
        {
            set
            {
                this.onUpdateImg(2, value);
            }
        }
        string _IconOverlay
        {
            set
            {
                // The overlay slot is hidden for a null or empty name, so an item without an
                // overlay shows no leftover image.
                if (value != null && value != string.Empty)
                {
                    this.onUpdateImg(6, value);
                    this.onUpdateState_ShowOrHide(6, true);
                }
                else
                    this.onUpdateState_ShowOrHide(6, false);
            }
        }
        string _Exp
        {
            set
            {
                string txt = DataParserHelper.getMessage(4007);
                txt = txt.Replace("%num%", value);
                this.onUpdateTxt(3, txt);
            }
        }
        /// <summary>
        /// Stock shown on screen; during a long press it drops locally, one per counted food,
        /// before any request is sent.
        /// </summary>
        int _Contains = 0;
        int Contains
        {
            get
            {
                return _Contains;
            }
            set
            {
                _Contains = value;
                this.onUpdateTxt(4, value.ToString());
            }
        }
        #endregion
        item_info iteminfo;
        /// <summary>
        /// True only while a long press is being counted; OnUpdate does nothing when it is false.
        /// </summary>
        bool startToLongPressedFeed = false;
        /// <summary>
        /// Number of foods counted in the current long press and not yet sent.
        /// </summary>
        int FeedCount = 0;
        /// <summary>
        /// Time of the last counted tick, used to space ticks about 100 ms apart.
        /// </summary>
        DateTime lastFeedTime = new DateTime();
        public UIBinderItemFeedItem(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        override public void OnStart(object info)
        {
            base.OnStart(info);
            iteminfo = info as item_info;
            if (iteminfo == null)
                return;
            // The press state is reset and the clock set to now, so a reused binder does not carry
            // over a count or fire a tick at once.
            this.startToLongPressedFeed = false;
            this.FeedCount = 0;
            this.lastFeedTime = TimeManager.Now;
            
            Item item = ItemManager.Instance.CreateItem(iteminfo.item_id);
            if (item != null)
            {
                this._QualityImg = UIFeatureCommon.GetPetFoodQualityImg(item.Quality.QualityType);
                this._Icon = item.IconName;
                this._IconOverlay = item.IconOverlayName;
                this._Exp = UIFeatureCommon.GetAmountStyle(UIFeaturePet.GetFoodExpByFoodId(iteminfo.item_id));
                // The starting stock comes from the inventory count for this item's proto id, and
                // the number background is sized to fit it.
                this.Contains = InventoryManager.Instance.GetItemCountByProtoId(iteminfo.item_id);
                UIFeatureCommon.ReSizeNumberBg(this.insID, 5, this.Contains);
            }
        }
        public void FeedPet()
        {
            pet_info petinfo = (pet_info)TD.obj["FeedPet_InPetDetail"];
            if (petinfo != null)
            {
                // A result of 2 and a result of 1 each block the feed with their own message; any
                // other result lets the single feed go through.
                if (UIFeaturePet.CheckCurrentPetHaveUpToMaxLevel(petinfo.pet_id) == 2)
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4402), 400f);
                    return;
                }
                else if (UIFeaturePet.CheckCurrentPetHaveUpToMaxLevel(petinfo.pet_id) == 1)
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4999), 400f);
                    return;
                }

                Protocol_character.PetFeed(petinfo.pet_id, this.iteminfo.item_id, 1); //喂食
            }
        }
        public void StartToLongPressedFeed()
        {
            this.startToLongPressedFeed = true;
            this.FeedCount = 0;
            // Creating the key with 0 tells the feed panel that a long press is running, and it
            // starts the shown experience from nothing.
            TD.val["FeedPetFood_FeedExp"] = 0;
        }
        public void ClosedLongPressedFeed()
        {
            this.startToLongPressedFeed = false;
            pet_info petinfo = (pet_info)TD.obj["FeedPet_InPetDetail"];
            // The key is removed before the batch is sent, so the panel stops its long-press
            // redraws.
            if (TD.val.ContainsKey("FeedPetFood_FeedExp"))
                TD.val.Remove("FeedPetFood_FeedExp");
            // OnUpdate resets FeedCount to 0 after sending at the cap, so a release after that
            // sends nothing twice.
            if (petinfo != null && this.FeedCount > 0)
            {
                Protocol_character.PetFeed(petinfo.pet_id, this.iteminfo.item_id, this.FeedCount);
            }
        }
        public override void OnUpdate()
        {
            base.OnUpdate();
            if (this.startToLongPressedFeed)
            {
                // The checks on the separate TimeSpan fields together pass once about 100 ms or
                // more have gone by since the last tick.
                TimeSpan sTime = TimeManager.Now.Subtract(this.lastFeedTime);
                if (sTime.Milliseconds >= 100 || sTime.Seconds >= 1 || sTime.Minutes > 0 || sTime.Hours > 0)
                {
                    this.lastFeedTime = TimeManager.Now;
                    pet_info petinfo = (pet_info)TD.obj["FeedPet_InPetDetail"];
                    if (petinfo != null)
                    {
                        // Level test uses only the foods counted so far; for example, with 3 foods
                        // of 50 experience each it asks which level 150 experience would reach.
                        int afterFeedLevel = UIFeaturePet.CheckPetUpToLevelByFeedFood(petinfo.pet_id, FeedCount * UIFeaturePet.GetFoodExpByFoodId(iteminfo.item_id)).first;
                        
                        int maxLevel = UIFeaturePet.GetNaxLevel(petinfo);
                        int canFeedMaxLevel = maxLevel;
                        if (DataStorage.Instance.my_character_info.reborn == 0)
                        {
                            // Without a reborn, the cap is the lower of the pet's max level and
                            // the character level plus one; for example, max 50 at character level
                            // 30 gives 31.
                            canFeedMaxLevel = maxLevel <= DataStorage.Instance.my_character_info.level +1  ? maxLevel : DataStorage.Instance.my_character_info.level + 1;
                        }

                        if (afterFeedLevel >= canFeedMaxLevel)
                        {
                            // The message tells a pet at its true max level apart from one held
                            // back only by the character-level cap.
                            if(afterFeedLevel >= maxLevel)  //已经满级
                                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4402), 400f);
                            else
                                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4999), 400f);
                            // At the cap the long press ends here, with the same steps as
                            // ClosedLongPressedFeed.
                            this.startToLongPressedFeed = false;
                            if (TD.val.ContainsKey("FeedPetFood_FeedExp"))
                                TD.val.Remove("FeedPetFood_FeedExp");
                            if (petinfo != null && this.FeedCount > 0)
                            {
                                Protocol_character.PetFeed(petinfo.pet_id, this.iteminfo.item_id, this.FeedCount);
                                FeedCount = 0;
                            }
                            return;
                        }
                        // With no stock left the tick counts nothing, but the sound below still
                        // plays.
                        if (Contains > 0)
                        {
                            this.Contains = this.Contains - 1;
                            this.FeedCount++;
                            // Stored as a running total, for example 4 foods of 50 experience give
                            // 200.
                            TD.val["FeedPetFood_FeedExp"] = this.FeedCount * UIFeaturePet.GetFoodExpByFoodId(iteminfo.item_id); //逐渐累加喂食经验值
                            
                            // Broadcast so listeners can redraw while the press continues.
                            UINotifyMgr.Broadcast("u2u_LongPressedFeedFood");
                        }
                    }
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_FEED_PET);
                }
            }
        }
    }
}
