/*
 * Wires a set of small, reusable UI panels into the shared UIHandler partial class: item cells,
 * the currency bar, character and guild info, rule, buy-count, sweep and level dialogs. For each
 * panel type, one factory method tagged with UIBinderAtt builds its binder from a fixed number and
 * the instance ID it is given. UIActionAtt methods turn a numbered button action into a call on
 * the one binder that UIHub finds by the instance ID, usually passed in the first argument.
 * Events4NotifyAtt(true) and (false) pairs register and remove UINotifyMgr handlers, and each
 * handler fans a named notification out to every live binder of that panel type through
 * GetBinders. Each Remove call matches a Register by the same handler, so both methods of a pair
 * must change together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
namespace WelriLix.Business.UI {
    using UI = WelriLix.Module.UI;

    public sealed partial class UIHandler{

        /// <summary>
        /// Calls InitAllData on every live ItemCharaInfoInProp binder. GetBinders is checked for
        /// null first, so nothing happens when the hub returns no list for that panel type.
        /// </summary>
        private void Update_ItemCharaInfoInProp(){
            if(UI.UIHub.instance.GetBinders<UIBinderItemCharaInfoInProp>(UIPanelType.ItemCharaInfoInProp)!=null)
                UI.UIHub.instance.GetBinders<UIBinderItemCharaInfoInProp>(UIPanelType.ItemCharaInfoInProp).ForEach(i => { i.InitAllData();});
        }

        /* ============================================================
         * UIBinderItemCharaInfoLogin
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemCharaInfoLogin)]
        public UI.UIBinder GetUIData4ItemCharaInfoLogin(int instanceID){
            // The first constructor argument is a fixed number that differs per binder type, and
            // instanceID is passed straight through, so each binder is tied to the slot the hub
            // asked for.
            return new UIBinderItemCharaInfoLogin(78, instanceID);
        }



        /// <summary>
        /// This registration hook subscribes to nothing, so the binder only changes when it is
        /// rebuilt. If a subscription is ever added here, the empty removal hook below must get the
        /// matching Remove.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfoLogin(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfoLogin() {
        }
        
       

        /* ============================================================
         * UIBinderItemCharaInfo_ProfUp
         * 
         * 
         * 
         * 
         * 升级界面
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemCharaInfo_ProfUp)]
        public UI.UIBinder GetUIData4ItemCharaInfo_ProfUp(int instanceID){
            // The upgrade panel's binder; its 3D model is driven by the three pointer
            // notifications registered below.
            return new UIBinderItemCharaInfo_ProfUp(124, instanceID);
        }

        /// <summary>
        /// Subscribes the upgrade panel to click, drag and drag-end notifications on the hero
        /// model. Each of these event names carries a PointerEventData payload, which is why the
        /// generic Register&lt;PointerEventData&gt; overload is used.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfo_ProfUp()
        {
            UINotifyMgr.Register<PointerEventData>(OnPointerClick_ItemCharaInfo_ProfUp, "u2u_hero_model_click");
            UINotifyMgr.Register<PointerEventData>(OnDragModel_ItemCharaInfo_ProfUp, "u2u_hero_model_drag");
            UINotifyMgr.Register<PointerEventData>(OnDragModelEnd_ItemCharaInfo_ProfUp, "u2u_hero_model_dragend");
        }

        /// <summary>
        /// Undoes the three subscriptions above, with one Remove per handler and the same
        /// PointerEventData type argument used to register it.
        /// </summary>
        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfo_ProfUp()
        {
            UINotifyMgr.Remove<PointerEventData>(OnPointerClick_ItemCharaInfo_ProfUp);
            UINotifyMgr.Remove<PointerEventData>(OnDragModel_ItemCharaInfo_ProfUp);
            UINotifyMgr.Remove<PointerEventData>(OnDragModelEnd_ItemCharaInfo_ProfUp);
        }

        /// <summary>
        /// A click on the model makes every open upgrade binder play its model animation; the
        /// pointer data itself is not read.
        /// </summary>
        public void OnPointerClick_ItemCharaInfo_ProfUp(PointerEventData _data)
        {
            UI.UIHub.instance.GetBinders<UIBinderItemCharaInfo_ProfUp>(UIPanelType.ItemCharaInfo_ProfUp).ForEach(i => { i.PlayAnim3DModel(); });
        }

        /// <summary>
        /// Turns every open upgrade binder's model by the negated horizontal pointer delta of this
        /// event. For example, a drag of 12 pixels to the right passes -12 to Rotate3DModel, so the
        /// model turns against the drag direction as the pointer moves.
        /// </summary>
        public void OnDragModel_ItemCharaInfo_ProfUp(PointerEventData _data)
        {
            UI.UIHub.instance.GetBinders<UIBinderItemCharaInfo_ProfUp>(UIPanelType.ItemCharaInfo_ProfUp).ForEach(i => { i.Rotate3DModel(-_data.delta.x); });
        }

        /// <summary>
        /// The drag-end event applies the same negated horizontal delta once more, taken from the
        /// final pointer event.
        /// </summary>
        public void OnDragModelEnd_ItemCharaInfo_ProfUp(PointerEventData _data)
        {
            UI.UIHub.instance.GetBinders<UIBinderItemCharaInfo_ProfUp>(UIPanelType.ItemCharaInfo_ProfUp).ForEach(i => { i.Rotate3DModel(-_data.delta.x); });
        }


        /* ============================================================
         * UIBinderItemCharaInfo_Social
         * 
         * 
         * 
         * 
         * 社交属性界面
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemCharaInfo_Social)]
        public UI.UIBinder GetUIData4ItemCharaInfo_Social(int instanceID){
            // Binder for the social-attributes panel; its three button actions and one data
            // notification follow.
            return new UIBinderItemCharaInfo_Social(123, instanceID);
        }


        /// <summary>
        /// Action 1 of the social panel. arr[0] must be the binder's instance ID boxed as an int,
        /// otherwise the cast throws; the binder found handles the left click itself.
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemCharaInfo_Social)]
        public void ClickLeft_ItemCharaInfo_Social(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCharaInfo_Social>((int)arr[0]).ClickLeft();
        }


        /// <summary>
        /// Action 2 mirrors action 1 for the right-hand button, with the same arr[0] instance-ID
        /// rule.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.ItemCharaInfo_Social)]
        public void ClickRight_ItemCharaInfo_Social(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCharaInfo_Social>((int)arr[0]).ClickRight();
        }


        /// <summary>
        /// Action 3 opens the detail view through the same binder lookup.
        /// </summary>
        [UI.UIActionAtt(3, UIPanelType.ItemCharaInfo_Social)]
        public void ShowDetail_ItemCharaInfo_Social(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCharaInfo_Social>((int)arr[0]).ShowDetail();
        }

        /// <summary>
        /// Listens to Storage_my_character_info, the same name ItemMyCharaInfo_InRankMy subscribes
        /// to, so one notification refreshes both kinds of panel.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCharaInfo_Social(){
            UI.UINotifyMgr.Register(Update_ItemCharaInfo_Social, "Storage_my_character_info");
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCharaInfo_Social() {
            UI.UINotifyMgr.Remove(Update_ItemCharaInfo_Social);
        }

        /// <summary>
        /// Refreshes all open social binders rather than a single one, because the notification
        /// carries no instance ID to pick one by.
        /// </summary>
        private void Update_ItemCharaInfo_Social() {
            UI.UIHub.instance.GetBinders<UIBinderItemCharaInfo_Social>(UIPanelType.ItemCharaInfo_Social).ForEach(i => { i.RefreshAllData(); });
        }


       
        /* ============================================================
         * UIBinderItemCommonItem
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemCommonItem)]
        public UI.UIBinder GetUIData4ItemCommonItem(int instanceID){
            // Binder for the shared item cell. Its actions are numbered 1, 2 and 4 to 7 and are
            // declared below out of order; the number in each attribute, not the method order,
            // identifies the action.
            return new UIBinderItemCommonItem(159, instanceID);
        }


        /// <summary>
        /// Action 1 opens the item's detail through the cell's binder, found by the instance ID in
        /// arr[0].
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemCommonItem)]
        public void OpenItemInfo_ItemCommonItem(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCommonItem>((int)arr[0]).ShowItemDetail();
        }
        /// <summary>
        /// Action 6 asks the same binder to check the recipe used for making the item.
        /// </summary>
        [UI.UIActionAtt(6, UIPanelType.ItemCommonItem)]
        public void CheckRecipe4Make_ItemCommonItem(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCommonItem>((int)arr[0]).CheckRecipe4Make();
        }


        /// <summary>
        /// Action 2 forwards a click on an equipped jewel to the cell's binder.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.ItemCommonItem)]
        public void EquipedJewel_ItemCommonItem(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCommonItem>((int)arr[0]).EquipedJewelClick();
        }


        /// <summary>
        /// Action 4 calls LookItemDetail, which is a separate binder call from the ShowItemDetail
        /// used by action 1.
        /// </summary>
        [UI.UIActionAtt(4, UIPanelType.ItemCommonItem)]
        public void LookItemInfo_ItemCommonItem(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCommonItem>((int)arr[0]).LookItemDetail();
        }

        /// <summary>
        /// Action 5 ignores its arguments and the binder entirely, and loads the JewelInlay panel
        /// through the hub directly.
        /// </summary>
        [UI.UIActionAtt(5, UIPanelType.ItemCommonItem)]
        public void Btn_JumpJewelInlay_ItemCommonItem(params object[] arr) {
            UI.UIHub.instance.LoadUI(UIPanelType.JewelInlay);
        }


        /// <summary>
        /// Action 7 shows guild-shop goods detail. Its name breaks the _ItemCommonItem pattern, so
        /// search by attribute rather than by name when tracing this panel's actions.
        /// </summary>
        [UI.UIActionAtt(7, UIPanelType.ItemCommonItem)]
        public void Btn_GuilShop_Show_GoodsDetail(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCommonItem>((int)arr[0]).ShowGuildGoodsDetail();
        }


        /* ============================================================
         * UIBinderItemCurrency
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
         [UI.UIBinderAtt(UIPanelType.ItemCurrency)]
        public UI.UIBinder GetUIData4ItemCurrency(int instanceID){
            // Binder for the currency bar showing gold and diamond counts.
            return new UIBinderItemCurrency(152, instanceID);
        }


        /// <summary>
        /// Gold and diamond changes arrive under separate notification names with separate
        /// handlers. UIEventAnim carries a UIEventType that decides which currency's DelayRoll is
        /// triggered.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemCurrency() {
            UINotifyMgr.Register(UpdateCurrency_ItemCurrency, "Storage_my_character_info_gold");
            UINotifyMgr.Register(UpdateCurrency2_ItemCurrency, "Storage_my_character_info_diamond");

            UINotifyMgr.Register<UIEventType>(ClearCurrency_DelayRoll, "UIEventAnim");
        }


        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemCurrency() {
            UINotifyMgr.Remove(UpdateCurrency_ItemCurrency);
            UINotifyMgr.Remove(UpdateCurrency2_ItemCurrency);
            UINotifyMgr.Remove<UIEventType>(ClearCurrency_DelayRoll);
        }

        /// <summary>
        /// Gives the diamond notification a handler of its own, distinct from the gold one, while
        /// sharing its effect: both start the rolling-number update on every currency binder.
        /// </summary>
        private void UpdateCurrency2_ItemCurrency() {
            UpdateCurrency_ItemCurrency();
        }

        /// <summary>
        /// Updates every open currency bar, since no instance ID comes with the notification.
        /// </summary>
        private void UpdateCurrency_ItemCurrency() {
            UI.UIHub.instance.GetBinders<UIBinderItemCurrency>(UIPanelType.ItemCurrency).ForEach(i => { i.UpdateNumRoll(); });
        }

        /// <summary>
        /// Only GoldOnTarget and DiamondOnTarget act; any other UIEventType arriving on UIEventAnim
        /// is ignored. Each match calls DelayRoll on every currency binder with 0f and the matching
        /// currency, so DiamondOnTarget leads to DelayRoll(0f, Diamond).
        /// </summary>
        private void ClearCurrency_DelayRoll(UIEventType type) {
            if (type == UIEventType.GoldOnTarget) {
                UI.UIHub.instance.GetBinders<UIBinderItemCurrency>(UIPanelType.ItemCurrency).ForEach(i => { i.DelayRoll(0f, GameSystem.CurrencyType.Gold); });
            }

            if (type == UIEventType.DiamondOnTarget) {
                UI.UIHub.instance.GetBinders<UIBinderItemCurrency>(UIPanelType.ItemCurrency).ForEach(i => { i.DelayRoll(0f, GameSystem.CurrencyType.Diamond); });
            }
        }

        /// <summary>
        /// Action 1 of the currency bar calls Charge on the binder named by arr[0]; this method
        /// name carries no panel suffix.
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemCurrency)]
        public void CheckItemCurrency(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemCurrency>((int)arr[0]).Charge();
        }

        /* ============================================================
         * UIBinderItemEquip
         * 
         * 
         * 
         * 
         * 
         * ============================================================
                  

         */      
        [UI.UIBinderAtt(UIPanelType.ItemEquipment)]
        public UI.UIBinder GetUIData4ItemEquipment(int instanceID){
            // The binder class is UIBinderItemEquip, while the panel type it is registered for is
            // ItemEquipment.
            return new UIBinderItemEquip(108, instanceID);
        }


        /// <summary>
        /// The toggle-check notification carries an int payload; Re_Tog_Check decides what to do
        /// with it.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemEquipment() {
            UINotifyMgr.Register<int>(Re_Tog_Check, "RefreshTogBtn_Tog_Check");
        }


        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemEquipment() {
            UINotifyMgr.Remove<int>(Re_Tog_Check);
        }

        /// <summary>
        /// Acts only when the payload is 0, and then toggles show or hide on every equipment
        /// binder. Any non-zero value leaves them unchanged.
        /// </summary>
        private void Re_Tog_Check(int error) {
            if (error == 0) {
                UI.UIHub.instance.GetBinders<UIBinderItemEquip>(UIPanelType.ItemEquipment).ForEach(i => { i.TogShowOrHide(); });
            }
        }


        /// <summary>
        /// Unlike the other actions here, arr[0] is a bool passed to OnCheckItemEquipmentButton and
        /// the instance ID is arr[1]. Callers must pass (bool, int) in that order or the casts
        /// throw.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.ItemEquipment)]
        public void ClickCheckItemEquipment(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemEquip>((int)arr[1]).OnCheckItemEquipmentButton((bool)arr[0]);
        }

        /// <summary>
        /// Action 1 follows the usual layout, with the instance ID in arr[0].
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemEquipment)]
        public void ClickEquipItemEquipment(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemEquip>((int)arr[0]).OnEquipmentItemEquipButton();
        }



        /* ============================================================
         * UIBinderItemGuildInfo
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemGuildInfo)]
        public UI.UIBinder GetUIData4ItemGuildInfo(int instanceID){
            // Binder for a guild entry; its apply button is rebuilt through ComApply.
            return new UIBinderItemGuildInfo(73, instanceID);
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemGuildInfo() {
            // Server_GuildJoin delivers an int result code to ComApply.
            UINotifyMgr.Register<int>(ComApply, "Server_GuildJoin");
        }


        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemGuildInfo() {
            UINotifyMgr.Remove<int>(ComApply);
        }

        /// <summary>
        /// Only a zero code re-initialises the apply button on every guild-info binder; any other
        /// code leaves the buttons as they were.
        /// </summary>
        private void ComApply(int error_code) {
            if (error_code == 0) {
                UI.UIHub.instance.GetBinders<UIBinderItemGuildInfo>(UIPanelType.ItemGuildInfo).ForEach(i => { i.InitBtn_Apply(); });
            }
        }

        /// <summary>
        /// Action 1 calls Apply on the binder in arr[0]. The button state is refreshed separately,
        /// when Server_GuildJoin reports 0.
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemGuildInfo)]
        public void Apply_ItemGuildInfo(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemGuildInfo>((int)arr[0]).Apply();
        }

        /// <summary>
        /// Actions 2 and 3 ignore their arguments and open the leader's icon or notice editor.
        /// Their GuildMain suffix does not match the panel type they are registered for.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.ItemGuildInfo)]
        public void SignSet_GuildMain(params object[] arr) {
            WelriLix.Module.UI.UIHub.instance.LoadUI(UIPanelType.GuildLeader_EditIcon);
        }

        [UI.UIActionAtt(3, UIPanelType.ItemGuildInfo)]
        public void NoticeSet_GuildMain(params object[] arr) {
            WelriLix.Module.UI.UIHub.instance.LoadUI(UIPanelType.GuildLeader_EditNotice);
        }


        /* ============================================================
         * UIBinderItemJewel
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemJewelEquip)]
        public UI.UIBinder GetUIData4ItemJewel(int instanceID){
            // Binder for a jewel item registered under ItemJewelEquip; the class name leaves out
            // Equip.
            return new UIBinderItemJewel(109, instanceID);
        }


        /// <summary>
        /// Action 1 equips the jewel through the binder in arr[0], and action 2 below removes it
        /// from its slot the same way.
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.ItemJewelEquip)]
        public void onEquipJewel(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemJewel>((int)arr[0]).onEquipJewelButton();
        }


        [UI.UIActionAtt(2, UIPanelType.ItemJewelEquip)]
        public void onRemoveFromSlot(params object[] arr) {
            UI.UIHub.instance.GetBinder<UIBinderItemJewel>((int)arr[0]).onRemoveJewelFromSlotButton();
        }



        /* ============================================================
         * UIBinderItemMyCharaInfo_InRankMy
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemMyCharaInfo_InRankMy)]
        public UI.UIBinder GetUIData4ItemMyCharaInfo_InRankMy(int instanceID){
            // Binder for the player's own row in a ranking.
            return new UIBinderItemMyCharaInfo_InRankMy(122, instanceID);
        }


        /// <summary>
        /// Shares the Storage_my_character_info notification with the social panel.
        /// </summary>
        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemMyCharaInfo_InRankMy(){
            UINotifyMgr.Register(Update_ItemMyCharaInfo_InRankMy, "Storage_my_character_info");
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemMyCharaInfo_InRankMy(){
            UINotifyMgr.Remove(Update_ItemMyCharaInfo_InRankMy);
        }

        /// <summary>
        /// Calls InitAllData on every open own-rank binder, so the row is rebuilt whenever
        /// character info is stored.
        /// </summary>
        void Update_ItemMyCharaInfo_InRankMy(){
            UI.UIHub.instance.GetBinders<UIBinderItemMyCharaInfo_InRankMy>(UIPanelType.ItemMyCharaInfo_InRankMy).ForEach(i => { i.InitAllData(); });
        }


        /* ============================================================
         * UIBinderItemPropValue
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemPropValue)]
        public UI.UIBinder GetUIData4ItemPropValue(int instanceID){
            // The item panels from here through ItemValsTxtWithColor each have a factory but no
            // actions or notification hooks in this class.
            return new UIBinderItemPropValue(154, instanceID);
        }


        /* ============================================================
         * UIBinderItemSkillInfo
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemSkillInfo)]
        public UI.UIBinder GetUIData4ItemSkillInfo(int instanceID){
            return new UIBinderItemSkillInfo(102, instanceID);
        }


        /* ============================================================
         * UIBinderItemText
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemText)]
        public UI.UIBinder GetUIData4ItemText(int instanceID){
            return new UIBinderItemText(165, instanceID);
        }


        /* ============================================================
         * UIBinderItemValsTxtWithColor
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemValsTxtWithColor)]
        public UI.UIBinder GetUIData4ItemValsTxtWithColor(int instanceID){
            // Last of the display-only factories; nothing in this class refreshes it after
            // creation.
            return new UIBinderItemValsTxtWithColor(79, instanceID);
        }


        /* ============================================================
         * UIBinderRule
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.Rule)]
        public UI.UIBinder GetUIData4Rule(int instanceID){
            // The rule panel's only action closes it, and its notification hooks are empty.
            return new UIBinderRule(192, instanceID);
        }
        

        [UI.UIActionAtt(1, UIPanelType.Rule)]
        public void Close_Rule(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderRule>((int)arr[0]).OnBtnClose();
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_Rule(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_Rule() {
        }

        
        /* ============================================================
         * UIBinderSelectBuyCount
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.SelectBuyCount)]
        public UI.UIBinder GetUIData4SelectBuyCount(int instanceID){
            // The buy-count dialog's plus and minus buttons send a Btn_EvtTyp in arr[1] that
            // separates a normal click from the start and end of a long press.
            return new UIBinderSelectBuyCount(113, instanceID);
        }

        /// <summary>
        /// LongPress_Enter calls StartAddBuyTimes, LongPress_Exit calls EndAddBuyTimes, and
        /// NormalClick calls AddBuyTimes once. The length check comes first in each condition, so
        /// with fewer than two arguments the cast never runs and nothing happens; any other
        /// Btn_EvtTyp is ignored too. For example, (id, LongPress_Enter) followed by (id,
        /// LongPress_Exit) brackets one held press.
        /// </summary>
        [UI.UIActionAtt(1, UIPanelType.SelectBuyCount)]
        public void Add_SelectBuyCount(params object[] arr){
            if ((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Enter)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).StartAddBuyTimes();
            } else  if ((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Exit)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).EndAddBuyTimes();
            } else if((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.NormalClick)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).AddBuyTimes();
            }
        }

        /// <summary>
        /// The same three-way dispatch serves the minus button, pairing StartReduceBuyTimes and
        /// EndReduceBuyTimes on LongPress_Enter and LongPress_Exit, with ReduceBuyTimes on a normal
        /// click.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.SelectBuyCount)]
        public void Reduce_SelectBuyCount(params object[] arr){
            if ((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Enter)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).StartReduceBuyTimes();
            } else if((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Exit)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).EndReduceBuyTimes();
            } else if((arr.Length>=2) && ((Btn_EvtTyp)arr[1] == Btn_EvtTyp.NormalClick)){
                UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).ReduceBuyTimes();
            }
        }

        /// <summary>
        /// Action 3 calls Buy through the binder in arr[0]. No event type is checked, so any press
        /// kind triggers it.
        /// </summary>
        [UI.UIActionAtt(3, UIPanelType.SelectBuyCount)]
        public void Buy_SelectBuyCount(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).Buy();
        }

        [UI.UIActionAtt(4, UIPanelType.SelectBuyCount)]
        public void Close_SelectBuyCount(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderSelectBuyCount>((int)arr[0]).OnBtnClose();
        }

        /* ============================================================
         * UIBinderShowItemDetail
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ShowItemDetail)]
        public UI.UIBinder GetUIData4ShowItemDetail(int instanceID){
            // Item-detail popup binder; two separate actions both close it.
            return new UIBinderShowItemDetail(114, instanceID);
        }

        /// <summary>
        /// Actions 2 and 1 are both bound to OnBtnClose, so either button dismisses the popup the
        /// same way.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.ShowItemDetail)]
        public void Close1_ShowItemDetail(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderShowItemDetail>((int)arr[0]).OnBtnClose();
        }

        [UI.UIActionAtt(1, UIPanelType.ShowItemDetail)]
        public void Close2_ShowItemDetail(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderShowItemDetail>((int)arr[0]).OnBtnClose();
        }


        /* ============================================================
         * UIBinderBossInfo
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.BossInfo)]
        public UI.UIBinder GetUIData4BossInfo(int instanceID){
            // Boss-info popup binder with a single close action.
            return new UIBinderBossInfo(157, instanceID);
        }

        [UI.UIActionAtt(1, UIPanelType.BossInfo)]
        public void Close_BossInfo(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderBossInfo>((int)arr[0]).OnBtnClose();
        }


        /* ============================================================
         * UIBinderItemBossInfo
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemBossInfo)]
        public UI.UIBinder GetUIData4ItemBossInfo(int instanceID){
            // The boss info and boss skill item binders only have empty notification hooks in this
            // class.
            return new UIBinderItemBossInfo(115, instanceID);
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemBossInfo(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemBossInfo() {
        }

        /* ============================================================
         * UIBinderItemBossSkill
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemBossSkill)]
        public UI.UIBinder GetUIData4ItemBossSkill(int instanceID){
            return new UIBinderItemBossSkill(166, instanceID);
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemBossSkill(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemBossSkill() {
        }

        /* ============================================================
         * UIBinderItemOffLineAward
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.ItemOffLineAward)]
        public UI.UIBinder GetUIData4ItemOffLineAward(int instanceID){
            // Offline-award item binder; nothing is subscribed and its hook pair is empty.
            return new UIBinderItemOffLineAward(170, instanceID);
        }

        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemOffLineAward(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemOffLineAward() {
        }

        /* ============================================================
         * UIBinderLevelInfo
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.LevelInfo)]
        public UI.UIBinder GetUIData4LevelInfo(int instanceID){
            // Level-info panel binder. Inventory updates refresh its sweep count, and level starts
            // refresh its buttons.
            return new UIBinderLevelInfo(158, instanceID);
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_LevelInfo(){
            UINotifyMgr.Register(UpdateSweepNum_LevelInfo, "game_inventory_updated");
            UINotifyMgr.Register(UpdateButtonStatus_LevelInfo, "game_level_start");
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_LevelInfo(){
            UINotifyMgr.Remove(UpdateSweepNum_LevelInfo);
            UINotifyMgr.Remove(UpdateButtonStatus_LevelInfo);
        }


        /// <summary>
        /// Unlike most handlers here, these two are public. Each one fans out to every open
        /// level-info binder, since the notifications carry no instance ID.
        /// </summary>
        public void UpdateSweepNum_LevelInfo() {
            UI.UIHub.instance.GetBinders<UIBinderLevelInfo>(UIPanelType.LevelInfo).ForEach(i => { i.UpdateSweepNum(); });
        }

        public void UpdateButtonStatus_LevelInfo() {
            UI.UIHub.instance.GetBinders<UIBinderLevelInfo>(UIPanelType.LevelInfo).ForEach(i => { i.UpdateButtonStatus(); });
        }

        [UI.UIActionAtt(1, UIPanelType.LevelInfo)]
        public void Close_LevelInfo(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderLevelInfo>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// Action 2 calls FightBossOrSweep, so one button serves both outcomes and the binder
        /// chooses between them.
        /// </summary>
        [UI.UIActionAtt(2, UIPanelType.LevelInfo)]
        public void Sweep_LevelInfo(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderLevelInfo>((int)arr[0]).FightBossOrSweep();
        }

        /// <summary>
        /// Action 3 asks the binder to show boss info.
        /// </summary>
        [UI.UIActionAtt(3, UIPanelType.LevelInfo)]
        public void OpenBossInfo_LevelInfo(params object[] arr){
            UI.UIHub.instance.GetBinder<UIBinderLevelInfo>((int)arr[0]).ShowBossInfo();
        }

        /* ============================================================
         * UIBinderOffLineAward
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.OffLineAward)]
        public UI.UIBinder GetUIData4OffLineAward(int instanceID){
            // Offline-award panel binder; its close action tolerates a missing binder.
            return new UIBinderOffLineAward(169, instanceID);
        }

        [UI.UIActionAtt(1, UIPanelType.OffLineAward)]
        public void Close_OffLineAward(params object[] arr){
            // The binder is fetched once and checked for null, so an instance ID with no live
            // binder makes the close a no-op instead of an exception.
            UIBinderOffLineAward panel = UIHub.instance.GetBinder<UIBinderOffLineAward>((int)arr[0]);
            if (panel != null) {
                panel.OnBtnClose();
            }
        }


        /* ============================================================
         * UIBinderQuickBattle
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.QuickBattle)]
        public UI.UIBinder GetUIData4QuickBattle(int instanceID){
            // Quick-battle panel binder; both of its actions check for a missing binder before
            // calling it.
            return new UIBinderQuickBattle(162, instanceID);
        }


        [UI.UIActionAtt(1, UIPanelType.QuickBattle)]
        public void DoQuickBattle_QuickBattle(params object[] arr){
            // Skips the call when no binder exists for the instance ID in arr[0]; the lookup then
            // runs a second time for the call itself.
            if (UIHub.instance.GetBinder<UIBinderQuickBattle>((int)arr[0]) != null) {
                UI.UIHub.instance.GetBinder<UIBinderQuickBattle>((int)arr[0]).DoQuickBattle();
            }
        }

        [UI.UIActionAtt(2, UIPanelType.QuickBattle)]
        public void Close_QuickBattle(params object[] arr){
            // The same null guard runs before closing.
            if (UIHub.instance.GetBinder<UIBinderQuickBattle>((int)arr[0]) != null) {
                UI.UIHub.instance.GetBinder<UIBinderQuickBattle>((int)arr[0]).OnBtnClose();
            }
        }

     

        /* ============================================================
         * UIBinderSelectSweepNum
         * 
         * 
         * 
         * 
         * 
         * ============================================================
         */
        [UI.UIBinderAtt(UIPanelType.SelectSweepNum)]
        public UI.UIBinder GetUIData4SelectSweepNum(int instanceID){
            // Sweep-count selector binder; this class declares no actions for it, and both of its
            // notification hooks are empty.
            return new UIBinderSelectSweepNum(161, instanceID);
        }


        [UI.Events4NotifyAtt(true)]
        public void AddNotifyEvts_SelectSweepNum(){
        }

        [UI.Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SelectSweepNum() {
        }
    }
}
