/*
 * Binds one level-up material requirement. It shows the quality frame, the icon, an optional
 * overlay and an owned/required count, reading item.Stack as the required amount. A short count
 * goes through UIFeatureColor.NotEnoughItems. Check stores the item in
 * TD.obj["Chara_Equip_LvUp_Mat"] and opens the material panel.
 */
using WelriLix.Module.Data;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemLvUpMat : UIBinder
    {
        Item item; 
        ItemQualityType _Quality;
        ////////////////////////////////////////////////////////////////////
        public UIBinderItemLvUpMat(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }
        ////////////////////////////////////////////////////////////////////

        string _icon
        {
            set 
            {
                onUpdateImg(1, value);
            }
        }

        string _iconOverlay
        {
            set
            {
                // A null or empty overlay name hides widget 4 instead of setting an image.
                if (value != null && value != string.Empty)
                {
                    onUpdateImg(4, value);
                    onUpdateState_ShowOrHide(4, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(4, false);
                }
            }
        }

        ItemQualityType Quality
        {
            get
            {
                return _Quality;
            }

            set
            {
                _Quality = value;
                // Stores the quality and shows the frame image UIFeatureCommon returns for it.
                onUpdateImg(2, UIFeatureCommon.GetQualityImg(_Quality));
            }
        }
        string _count
        {
            set
            {
                onUpdateTxt(3, value);
            }
        }

        UIStateType _countVisibleState
        {
            set
            {
                onUpdateState(3, value);
            }
        }
        ////////////////////////////////////////////////////////////////////
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be an Item, because the direct cast throws for any other type.
            item = (Item)info;

            Quality = item.Quality.QualityType;
            _icon = item.IconName;
            _iconOverlay = item.IconOverlayName;
            // For example, owning 7 with a Stack of 5 shows "7/5" plainly, while owning 2 shows
            // "2/5" through NotEnoughItems.
            if (UIFeatureBag.GetPropItemAmount(item.Id) >= item.Stack)
            {
                _count = UIFeatureBag.GetPropItemAmount(item.Id) + "/" + item.Stack;
            }
            else
            {
                _count = UIFeatureColor.NotEnoughItems(UIFeatureBag.GetPropItemAmount(item.Id) + "/" + item.Stack);
            }
        }

        public void Check()
        {
            // Stored before LoadUI so the material panel can read which item was clicked.
            TD.obj["Chara_Equip_LvUp_Mat"] = item;
            UIHub.instance.LoadUI( UIPanelType.EquipLevelupMeterial );
        }
    }
}
