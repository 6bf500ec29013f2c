/*
 * Binds one dialogue line in the cutscene text list. OnStart receives a (content, speaker, frame
 * style) tuple, selects the matching frame and hands the text to the UIDynamicTxt on this item's
 * object. The frame style is applied first because the text and speaker setters read _frameStyle.
 * The item at list index 0, the newest line, is treated specially both when its text is set and
 * when the text component reports completion through onTxtConDone.
 */
using WelriLix.Module.UI;
using WelriLix.Util;
using UnityEngine;
using WelriLix.Module.Cutscene;

namespace WelriLix.Business.UI
{
    public class UIBinderModuleCutscene_ItemText : UIBinder
    {
        UIDynamicTxt dt;
        Enum_Cutscene_Dialogue _frameStyle;
        Tuple<string,string,int> info;

        public UIBinderModuleCutscene_ItemText(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
            // The UIDynamicTxt is looked up once here; every later text call is skipped if it is
            // absent.
            UIHolder holder = UIHub.instance.GetHolder(insID);
            dt = holder.gameObject.GetComponent<UIDynamicTxt>();
        }

        string txtContent
        {
            set
            {
                if (dt != null)
                {
                    // The second argument tells the component whether this item is the newest
                    // entry (list index 0).
                    dt.SetTxt(value, (curIdxInList == 0), _frameStyle);                    
                    dt.ResetCon();
                }
            }
        }
        string speaker
        {
            set
            {
                // Left names go to element 5 and Right names to element 6; Aside lines show no
                // speaker name.
                if(_frameStyle == Enum_Cutscene_Dialogue.Left)
                    onUpdateTxt(5, value);              
                else if (_frameStyle == Enum_Cutscene_Dialogue.Right)
                    onUpdateTxt(6, value);
            }
        }
        Enum_Cutscene_Dialogue frameStyle
        {
            set
            {
                _frameStyle = value;               
                // All three frames (2 Aside, 3 Left, 4 Right) are hidden before one is shown. That
                // style's marker (9, 7 or 8) starts hidden until onTxtConDone runs.
                onUpdateState(2, UIStateType.Hide);
                onUpdateState(3, UIStateType.Hide);
                onUpdateState(4, UIStateType.Hide);
                switch(value)
                {
                    case Enum_Cutscene_Dialogue.Aside:
                        onUpdateState(2, UIStateType.Show);
                        onUpdateState_ShowOrHide(9, false);
                        break;
                    case Enum_Cutscene_Dialogue.Left:
                        onUpdateState(3, UIStateType.Show);
                        onUpdateState_ShowOrHide(7, false);
                        break;
                    case Enum_Cutscene_Dialogue.Right:
                        onUpdateState(4, UIStateType.Show);
                        onUpdateState_ShowOrHide(8, false);
                        break;
                }
                if (dt != null)
                {
                    dt.SetConState((int)value, curIdxInList == 0);
                    // Plain assignment replaces any earlier callback on this component.
                    dt.onUpateTxtConDone = onTxtConDone;
                }
            }
        }

        void onTxtConDone(int curIdxInList)
        {
            switch (_frameStyle)
            {
                case Enum_Cutscene_Dialogue.Aside:
                    // The marker is shown only for the item at index 0; older items keep it
                    // hidden.
                    onUpdateState_ShowOrHide(9, (curIdxInList == 0));
                    break;
                case Enum_Cutscene_Dialogue.Left:
                    onUpdateState_ShowOrHide(7, (curIdxInList == 0));
                    break;
                case Enum_Cutscene_Dialogue.Right:
                    onUpdateState_ShowOrHide(8, (curIdxInList == 0));
                    break;
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);

            this.info = info as Tuple<string, string, int>;
            if (info != null)
            {
                // The style is set before the text and speaker because both setters depend on
                // _frameStyle.
                frameStyle = (Enum_Cutscene_Dialogue)((this.info as Tuple<string, string, int>).item3);
                txtContent = UIFeatureModule_Cutscene.GetSpeakContent((this.info as Tuple<string, string, int>).item1);
                speaker = UIFeatureModule_Cutscene.GetSpeakerName((this.info as Tuple<string, string, int>).item2);
            }
            else
            {
                Debug.LogWarning("====== WelriLix / Module / Cutscene ===> item info should be not null!");
                // A null info falls back to an Aside frame with empty text and speaker.
                frameStyle = Enum_Cutscene_Dialogue.Aside;
                txtContent = string.Empty;
                speaker = string.Empty;
            }
        }

        public override void OnEnd()
        {
        }

    }
}
