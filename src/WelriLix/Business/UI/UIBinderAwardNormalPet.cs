/*
 * Pet-house adventure reward panel. It consumes a reward bag and an award instruction list from
 * `TD.obj`, removing both keys. It builds up to two result entries, one for items from the
 * `ADVENTURE_COMMIT` source and one for `ADVENTURE_COMMIT_EX`; item 3201 instead fills the
 * experience text. An expected reward missing from the bag is rebuilt from the instruction list
 * and marked not obtained, which switches the sound from reward to fail.
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using Data = WelriLix.Module.Data;

/*
 * 宠物屋奖励界面
*/
namespace WelriLix.Business.UI
{
    public class UIBinderAwardNormalPet : UIBinder
    {
        TempBag Bag;
        private string _Exp { set { onUpdateTxt(3, value); } }


        public UIBinderAwardNormalPet(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        public override void OnStart()
        {
            base.OnStart();

            this.onUpdateName(2, DataParserHelper.getMessage(4015));

            // Stays true unless an expected reward has to be filled in as not obtained; it picks
            // the closing sound.
            bool normalPlay = true;
            //执行宠物屋任务获取奖励 更新
            if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_Pet_Adventure"))
            {
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_Pet_Adventure"];
                Data.TD.obj.Remove("TempBag_INCOME_Pet_Adventure");
                // Read only once the bag key exists, and removed with it, so the list is used
                // once.
                List<UIFeaturePet.PetAdventure_Award> instruction = (List<UIFeaturePet.PetAdventure_Award>)Data.TD.obj["PetAdwentureAwardLst"];
                Data.TD.obj.Remove("PetAdwentureAwardLst");

                List<UIFeaturePet.AdventureAward_result> itemList = new List<UIFeaturePet.AdventureAward_result>();
                // These two entries hold the first and second result slots and are only added to
                // the list further down.
                UIFeaturePet.AdventureAward_result itemInfo = new UIFeaturePet.AdventureAward_result();
                UIFeaturePet.AdventureAward_result itemInfoOther = new UIFeaturePet.AdventureAward_result();
                bool get = false;
                bool get2 = false;

                // Items with a stack of 0 are ignored, and a later item from the same source
                // overwrites an earlier one.
                for (int i = 0; i < Bag.Items.Count; i++)
                {
                    if (Bag.Items[i].Id != 3201)
                    {
                        if (Bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ADVENTURE_COMMIT)
                        {
                            if (Bag.Items[i].Stack > 0)
                            {
                                get = true;
                                itemInfo.item = Bag.Items[i];
                                itemInfo.get = true;
                            }
                        }
                        else if (Bag.Items[i].ObtainSource == ENUM_INCOME_SOURCE.ENUM_INCOME_SOURCE_ADVENTURE_COMMIT_EX)
                        {
                            if (Bag.Items[i].Stack > 0)
                            {
                                get2 = true;
                                itemInfoOther.item = Bag.Items[i];
                                itemInfoOther.get = true;
                            }
                        }
                    }
                    else//胃量
                    {
                        // A stack of 30 on item 3201 turns "%num%" into "30".
                        string temp = DataParserHelper.getMessage(4143);
                        temp = temp.Replace("%num%", Bag.Items[i].Stack.ToString());
                        _Exp = temp;
                    }
                }

                // For example, with no positive `ADVENTURE_COMMIT` item and one instruction entry,
                // slot one shows that award's id and count with `get` false, and the fail sound
                // plays.
                if (get == false && instruction.Count > 0)
                {
                    itemInfo.item = ItemManager.Instance.CreateItem(instruction[0].Awardid);
                    itemInfo.item.Stack = instruction[0].AwardCount;
                    itemInfo.get = false;

                    normalPlay = false;
                }
                if (get2 == false && instruction.Count > 1)
                {
                    itemInfoOther.item = ItemManager.Instance.CreateItem(instruction[1].Awardid);
                    itemInfoOther.item.Stack = instruction[1].AwardCount;
                    itemInfoOther.get = false;

                    normalPlay = false;
                }
                // The list length follows the instruction count, not how many rewards were
                // obtained; a count of 0 or more than 2 leaves the list empty.
                if (instruction.Count == 1)
                {
                    itemList.Add(itemInfo);
                }
                else if (instruction.Count == 2)
                {
                    itemList.Add(itemInfo);
                    itemList.Add(itemInfoOther);
                }

                this.onUpdateLst(1, itemList);
            }


            if (normalPlay)
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_REWARD);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }


        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

    }



}
