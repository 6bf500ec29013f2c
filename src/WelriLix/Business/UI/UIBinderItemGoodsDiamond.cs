/*
 * Fills one diamond pack cell in a shop list from an iap_product_config and handles its purchase.
 * OnStart writes the count, price and icon. It also picks which decorative states to show from the
 * cell's list index, and adds the first-time bonus when UIFeatureShop.isfirst returns true for the
 * product id. onBuyItem sends the purchase request and sets isbuy. ReBuyDiamond acts only while
 * isbuy is set: it opens one result dialog and, on confirm, spawns a diamond effect at the cell's
 * position on screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using GameUI;
using WelriLix.Module.Effect;

namespace WelriLix.Business.UI
{
    public class UIBinderItemGoodsDiamond : UIBinder
    {
        public UIBinderItemGoodsDiamond(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        string _count { set { onUpdateTxt.Invoke(1, value); } }
        string _firstTimeGift { set { onUpdateTxt.Invoke(2, value); } }
        UIStateType _firstTimeGiftState { set { onUpdateState.Invoke(2, value); } }
        string _cost { set { onUpdateTxt.Invoke(3, value); } }
        string _img_bg2 { set { onUpdateImg.Invoke(8, value); } }

        /// <summary>
        /// Product shown by this cell; set in OnStart and read by both purchase methods.
        /// </summary>
        iap_product_config _item;

        /// <summary>
        /// Set by onBuyItem and cleared by ReBuyDiamond, so each purchase request yields at most
        /// one result dialog.
        /// </summary>
        bool isbuy;

        /// <summary>
        /// True only after OnStart found the product eligible for the first-time bonus; cleared
        /// after the first result dialog so later dialogs show the plain amount.
        /// </summary>
        bool isfirst;

        public override void OnStart(object info)
        {
            base.OnStart(info);
            onUpdateTxt.Invoke(12, DataParserHelper.getMessage(4491));

            _item = info as iap_product_config;
            _count = _item.num.ToString();
            _cost = _item.price;
            //数字的符号
            if (curIdxInList > 5)
            {
                // Index bands: 0–2 show states 4, 7 and 9; 3–5 show 5 and 10; above 5 show 6 and
                // 11. For example, curIdxInList 4 fails the first test and passes the second, so
                // it shows 5 and 10.
                onUpdateState.Invoke(6, UIStateType.Show);
                onUpdateState.Invoke(11, UIStateType.Show);
            }
            else if (curIdxInList > 2)
            {
                onUpdateState.Invoke(5, UIStateType.Show);
                onUpdateState.Invoke(10, UIStateType.Show);
            }
            else
            {
                onUpdateState.Invoke(4, UIStateType.Show);
                onUpdateState.Invoke(7, UIStateType.Show);
                onUpdateState.Invoke(9, UIStateType.Show);
            }
            //是否为第一次充值
            if (UIFeatureShop.isfirst(_item.id))
            {
                _firstTimeGift = _item.first_time.ToString();
                _firstTimeGiftState = UIStateType.Show;
                isfirst = true;
            }
            else
            {
                _firstTimeGiftState = UIStateType.Hide;
                // Hiding 9, 10 and 11 removes whichever of them the index band above showed, while
                // the band's other states stay visible.
                onUpdateState.Invoke(9, UIStateType.Hide);
                onUpdateState.Invoke(10, UIStateType.Hide);
                onUpdateState.Invoke(11, UIStateType.Hide);
            }
            //设置图标
            _img_bg2 = UIFeatureShop.GetDiamondIcon(curIdxInList);
        }

        public void OnItemGoodsDiamondButton()
        {

        }

        public void onBuyItem()
        {
            isbuy = true;//只限制一次
            Protocol_utility.ShopBuyIAP(_item.id, _item.product_id, string.Empty);
        }
        /// <summary>
        /// 充值钻石
        /// </summary>
        public void ReBuyDiamond()
        {
            // Nothing happens unless onBuyItem ran since the last dialog; clearing the flag first
            // keeps a repeated call from opening a second dialog.
            if (isbuy)
            {
                isbuy = false;
                string strText = DataParserHelper.getMessage(4336);
                int num = 0;
                string strNum = string.Empty;
                if (isfirst)
                {
                    // A first purchase shows double the pack amount, e.g. num 60 gives 120, and
                    // message 4337 gets the base amount in place of %num%; otherwise strNum stays
                    // empty.
                    num = _item.num * 2;
                    string str = DataParserHelper.getMessage(4337);
                    strNum = str.Replace("%num%", _item.num.ToString());
                    isfirst = false;
                }
                else
                {
                    num = _item.num;
                }
                // 0.2f * 1000 evaluates to 200 before it is passed.
                UIFeatureBag.CurrencyDelayRoll(0.2f * 1000, CurrencyType.Diamond);
                UIHub.instance.LoadCheckDialog_Shop(strText, num.ToString(), strNum, 0, new Dictionary<UIEnum_CheckDlgBtnType, string> { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } }, (btn) =>
                   {
                       // On confirm, the cell's holder is looked up again by insID to find where
                       // it sits on screen.
                       UIHolder holder = UIHub.instance.GetHolder(insID);
                       RectTransform rt = holder.GetComponent<RectTransform>();
                       if (rt != null)
                       {

                           Vector3[] ws = new Vector3[4];//v0左下 v1左上 v2右上 v3右下
                           float f;
                           // Scale from UI world units to pixels: for Screen.height 1280 and
                           // resolution.y 1280, f = 1 / 1.78 * 640 ≈ 359.6.
                           f = (float)UnityEngine.Screen.height / UIClip.resolution.y / 1.78f * 640f;
                           rt.GetWorldCorners(ws);
                           float depth = CameraManager.Instance.MainCamera.distance;
                           // x is the midpoint of the top edge (corners 1 and 2) and y the
                           // midpoint of the right edge (corners 2 and 3). Both are scaled by f
                           // and shifted by half the screen, so a cell centred at world 0,0 maps
                           // to the screen centre; z carries the main camera's distance.
                           Vector3 vs = new Vector3((ws[1].x + ws[2].x) / 2 * f + Screen.width / 2f, (ws[2].y + ws[3].y) / 2 * f + Screen.height / 2f, depth);
                           UIFeatureBag.CurrencyDelayRoll(3f, CurrencyType.Diamond); 
                           int num_d = _item.id;
                           // The product id, not the diamond amount, is passed to the effect.
                           BattleHUDManager.DiamondEffect.Spawn(vs, num_d);
                           UIHub.instance.GetHolder(insID).GetObj(13).GetComponent<Efx_Particle>().Play();                          
                       }
                   }
               );
            }
        }
    }
}
