/*
 * Binds one row of the jewel combine list. itemData is the lower jewel that gets consumed, and the
 * target is created from needJewel.Id + 1. The target's UpgradeCost is shown as a gold cost. The
 * combine button is enabled only while the bag holds at least 3 of the lower jewel. The button
 * stores the row index in TD.val, checks for a target and enough gold, and then calls
 * UIFeatureBag.JewelCombine with tarJewel.Id - 1, which equals needJewel.Id. RepJewelCombine
 * recomputes the count and the button state.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using UnityEngine;
using WelriLix.Util;


namespace WelriLix.Business.UI
{
	public class UIBinderItemJewelCombine : UIBinder
	{
        ///////////////////////////////// 自身属性 /////////////////////////////////
        Jewel tarJewel;
        /// <summary>
        /// The row's own data. tarJewel is derived from it in OnStart.
        /// </summary>
        Jewel needJewel;

        /// <summary>
        /// Backing field for compositeCost. It is read again when the button checks the player's
        /// gold.
        /// </summary>
        private int _compositeCost;
        ////////////////////////////////////////////////////////////////////

        public UIBinderItemJewelCombine( int uiPanelType, int instanceID )
            : base( uiPanelType, instanceID ) { }

        ////////////////////////////////////////////////////////////////////

        string _jewelIcon
        {
            set
            {
                onUpdateImg( 1, value );
            }
        }

        Color _jewelQuality
        {
            set
            {
                onUpdateColor( 2, value );
            }
        }

        string _jewelName
        {
            set
            {
                onUpdateTxt( 3, value );
            }
        }

        string _attribute
        {
            set
            {
                onUpdateTxt( 4, value );
            }
        }    

        string _lowerJewelIcon
        {
            set
            {
                onUpdateImg( 5, value );
            }
        }

        Color _lowerJewelQuality
        {
            set
            {
                onUpdateColor( 6, value );
            }
        }

        string _lowerJewelName
        {
            set
            {
                onUpdateTxt( 7, value );
            }
        }

        string _lowerJewelCount
        {
            set
            {
                onUpdateTxt( 8, value );
            }
        }

        int compositeCost
        {
            get
            {
                return _compositeCost;
            }
            set
            {
                _compositeCost = value;
                // Stores the cost and writes it into text 9 as a gold amount.
                UIFeatureCommon.SetCostTxt( insID, 9, ENUM_CONDITION.ENUM_CONDITION_GOLD, value );
            }
        }

        UIStateType _btnCompositeState
        {
            set
            {
                onUpdateState( 10, value );
            }
        }
        ////////////////////////////////////////////////////////////////////

        public override void OnStart( object itemData )
        {
            base.OnStart( itemData );
            // itemData must be a Jewel. The as cast yields null otherwise, and needJewel.Id two
            // lines down then throws.
            needJewel = itemData as Jewel;
            onUpdateSonItem( 12, needJewel );
            // If no target is created, the rest is skipped, so no cost or count is shown and
            // button 10 keeps its prior state.
            tarJewel = (Jewel)ItemManager.Instance.CreateItem( needJewel.Id + 1 );
            if ( tarJewel != null )
            {
                onUpdateSonItem( 11, tarJewel );
                compositeCost = tarJewel.UpgradeCost;
                UpdateNeedItemCountAndCost();
            }
        }

        void UpdateNeedItemCountAndCost()
        {
            int n = UIFeatureBag.GetJewelItemAmount( needJewel.Id );
            // For example, n = 2 shows "2/3" in red with the button disabled, and n = 5 shows
            // "5/3" in green with it enabled.
            _lowerJewelCount = n + "/3";
            if ( n >= 3 )
            {
                onUpdateState( 10, UIStateType.Enable );
                onUpdateColor( 8, Color.green );
            }
            else
            {
                onUpdateState( 10, UIStateType.Disable );
                onUpdateColor( 8, Color.red );
            }
        }

        /// <summary>
        /// Re-runs only the count check. tarJewel and compositeCost are not recomputed.
        /// </summary>
        public void RepJewelCombine()
        {
            UpdateNeedItemCountAndCost();
        }

        /// <summary>
        /// 合成按钮
        /// </summary>
        public void JewelCompositeButton()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // The row index is stored before either check, so it is recorded even when the attempt
            // fails.
            TD.val["UI_JewelCombine_CurSelectJewelIdxInList"] = curIdxInList;
            // A missing target or too little gold plays the fail sound and sends nothing. The
            // count check is not repeated here.
            if ( tarJewel == null || !UIFeatureCommon.CheckCostMoneyEnough( (int)ENUM_CONDITION.ENUM_CONDITION_GOLD, compositeCost ) )
            {
                AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL );
                return;
            }

            // tarJewel.Id - 1 undoes the +1 from OnStart and passes the lower jewel's Id.
            UIFeatureBag.JewelCombine( tarJewel.Id - 1 );
            AudioManager.Instance.PlayUISE( UIFmodEventEnum.UI_FMODEVENT_TOUCH );
        }
	}
}
