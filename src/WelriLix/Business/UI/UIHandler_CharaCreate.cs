/*
 * Drives the character creation panel. AddNotifyEvts subscribes six notify handlers by event name:
 * three for pointer input on the 3D model and three int messages for icon selection and server
 * replies. RemoveNotifyEvts unsubscribes the same six by delegate. Notify handlers act on every
 * open CharaCreate binder, while UIActionAtt handlers act on the one binder whose instance id
 * arrives in the args. On a create reply the register button is reset and, on success, the binder
 * tries to enter the game; an enter reply with success closes the panel.
 */
using WelriLix.Module.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.CharaCreate)]
        public UIBinder GetUIData4CharaCreate(int instanceID)
        {
            return new UIBinderCharaCreate(2204, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CharaCreate()
        {
            // Pointer events carry PointerEventData, and the drag handlers below use its delta.x
            // to turn the model.
            UINotifyMgr.Register<PointerEventData>(OnPointerClick_CharaCreate, "model_click_RoleCreateJobSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModel_CharaCreate, "model_drag_RoleCreateJobSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModelEnd_CharaCreate, "model_dragend_RoleCreateJobSelect");

            UINotifyMgr.Register<int>(SelectIcon_CharaCreate, "u2u_role_create-select-icon");
            UINotifyMgr.Register<int>(CreateCharacterSucc_CharaCreate, "Server_CreateCharacter");
            UINotifyMgr.Register<int>(ServerEnterCharacter_CharaCreate, "Server_EnterCharacter");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CharaCreate()
        {
            UINotifyMgr.Remove<int>(SelectIcon_CharaCreate);
            UINotifyMgr.Remove<int>(CreateCharacterSucc_CharaCreate);
            UINotifyMgr.Remove<int>(ServerEnterCharacter_CharaCreate);

            UINotifyMgr.Remove<PointerEventData>(OnPointerClick_CharaCreate);
            UINotifyMgr.Remove<PointerEventData>(OnDragModel_CharaCreate);
            UINotifyMgr.Remove<PointerEventData>(OnDragModelEnd_CharaCreate);
        }

        private void SelectIcon_CharaCreate(int idx)
        {
            // Applies the chosen icon index to every open CharaCreate panel, reaching each binder
            // through its holder's insID.
            var holders = UIHub.instance.GetHolders(UIPanelType.CharaCreate);
            foreach (var item in holders)
            {
                var binder = UIHub.instance.GetBinder<UIBinderCharaCreate>(item.insID);
                binder.SelectIconIdx(idx);
            }
        }

        private void CreateCharacterSucc_CharaCreate(int errorCode)
        {
            var holders = UIHub.instance.GetHolders(UIPanelType.CharaCreate);
            foreach (var item in holders)
            {
                var binder = UIHub.instance.GetBinder<UIBinderCharaCreate>(item.insID);
                // The register button is reset on every reply, success or not; TryEnterGame runs
                // only when errorCode equals ErrorCode.Success.
                binder.ResetRegisterBtn();
                if(errorCode == (int)ErrorCode.Success)
                    binder.TryEnterGame();
            }
        }

        private void ServerEnterCharacter_CharaCreate(int errcode)
        {
            // Any other error code leaves the panel open.
            if (errcode == (int)ErrorCode.Success)
                UIHub.instance.CloseUI(UIPanelType.CharaCreate);
        }

        public void OnPointerClick_CharaCreate(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderCharaCreate>(UIPanelType.CharaCreate).ForEach(i => i.PlayAnim3DModel());
        }

        public void OnDragModel_CharaCreate(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderCharaCreate>(UIPanelType.CharaCreate).ForEach((i) =>
            {
                // The delta is negated so the model turns opposite to the pointer's horizontal
                // movement; for example, a drag of 5 pixels to the right passes -5.
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        public void OnDragModelEnd_CharaCreate(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderCharaCreate>(UIPanelType.CharaCreate).ForEach((i) =>
            {
                // Drag end applies the event's delta once more, in the same way as a drag step.
                i.Rotate3DModel(-_data.delta.x);
            });
        }

        [UIActionAtt(3, UIPanelType.CharaCreate)]
        public void GetName_CharaCreate(params object[] arr)
        {
            // Input-field actions pass the text in arr[0], the input event type in arr[1] and the
            // panel instance id in arr[2]. End-of-edit stores the name, while each value change
            // only checks its size.
            if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
            {
                var binder = UIHub.instance.GetBinder<UIBinderCharaCreate>((int)arr[2]);
                binder.SetName(arr[0].ToString());
            }
            else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.ON_VALUE_CHANGE)
            {
                var binder = UIHub.instance.GetBinder<UIBinderCharaCreate>((int)arr[2]);
                binder.CheckNameSize(arr[0].ToString());
            }
        }

        [UIActionAtt(1, UIPanelType.CharaCreate)]
        public void Check_CharaCreate(params object[] arr)
        {
            // Action 1 closes through the binder's OnBtnClose; arr[0] is the instance id.
            UIHub.instance.GetBinder<UIBinderCharaCreate>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.CharaCreate)]
        public void EnterGame_CharaCreate(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderCharaCreate>((int)arr[0]).ConfirmCharaInfo();
        }

        [UIActionAtt(6, UIPanelType.CharaCreate)]
        public void ProfSelect_CharaCreate(params object[] arr)
        {
            // Profession selection passes the job value in arr[0] and the instance id in arr[1],
            // the reverse of the button handlers' layout.
            UIHub.instance.GetBinder<UIBinderCharaCreate>((int)arr[1]).SetJobInfo((int)arr[0]);
        }
    }
}
