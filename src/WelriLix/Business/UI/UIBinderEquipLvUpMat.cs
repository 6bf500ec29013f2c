/*
 * Shows one equipment upgrade material and where it can be obtained. OnStart takes the item passed
 * in TD.obj under "Chara_Equip_LvUp_Mat" and removes that entry. It then shows the owned and
 * required counts and either the item's source list or a text saying there are no sources.
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderEquipLvUpMat : UIBinder
    {
        public UIBinderEquipLvUpMat(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region !!!绑定属性 (只写)

        private string _NoInComeSource { set { onUpdateTxt(4, value); } }

        private Item _prop;
        private Item prop
        {
            get { return _prop; }
            set
            {
                _prop = value;
                onUpdateSonItem(1, value);
            }
        }

        private List<IncomeSource> ways { set { onUpdateLst(2, value); } }
        #endregion

        public override void OnStart()
        {
            base.OnStart();

            onUpdateTxt(5, DataParserHelper.getMessage(4845));
            // Without the entry, only the title text is set.
            if (WelriLix.Module.Data.TD.obj.ContainsKey("Chara_Equip_LvUp_Mat"))
            {
                prop = WelriLix.Module.Data.TD.obj["Chara_Equip_LvUp_Mat"] as Item;

                // Removing the entry means a later open without a new entry won't show this item
                // again.
                WelriLix.Module.Data.TD.obj.Remove("Chara_Equip_LvUp_Mat");

                _NoInComeSource = DataParserHelper.getMessage(4006);
                // Owned count over the item's Stack, for example owning 3 of 5 needed shows "3/5".
                onUpdateTxt(3, UIFeatureBag.GetPropItemAmount(prop.Id) + "/" + prop.Stack);

                Item detail = ItemManager.Instance.CreateItem(prop.Id);
                // Sources are read from a fresh item created by Id. No sources shows text 4 and
                // hides list 2, while any source does the reverse and binds the list.
                if (detail.Sources.Count == 0)
                {
                    onUpdateState(4, UIStateType.Show);
                    onUpdateState(2, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(4, UIStateType.Hide);
                    onUpdateState(2, UIStateType.Show);
                    ways = detail.Sources;
                }
            }
        }

        #region 按键绑定
        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(insID);
        }

        public void OnGetEquipLevelupMeterialButton()
        {
        }

        public void OnGet1EquipLevelupMeterialButton()
        {
        }
        #endregion
    }
}
