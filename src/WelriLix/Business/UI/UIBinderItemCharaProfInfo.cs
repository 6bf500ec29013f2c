/*
 * Fills one profession entry from the Profession passed to OnStart: its icon, its name, and a
 * current-profession marker. The marker is shown only when UIFeatureChara reports that
 * ProfessionId as current. info must be a Profession, since the as cast gives null otherwise and
 * the first property read then throws.
 */
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaProfInfo : UIBinder
    {
        public UIBinderItemCharaProfInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string _name { set { onUpdateTxt(UITextType.Label_Name, value); } }
        private string _desc { set { onUpdateTxt(UITextType.Label_Intro, value); } }
        private string _icon { set { onUpdateImg(UIImageType.Image_Job, value); } }
        private string _nextLvDesc { set { onUpdateTxt(UITextType.Label_NextRebirthIntro, value); } }
        private string _majorPropTitle { set { onUpdateTxt(UITextType.Label_Prop, value); } }
        private string _majorProp { set { onUpdateTxt(UITextType.Label_PropValue, value); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            Profession data = info as Profession;
            _icon = data.IconName;
            _name = data.Name;
            bool isCurpro = UIFeatureChara.CheckIsCurProf(data.ProfessionId);
            onUpdateState(UIStateGroupType.UIStateType_Curpro, isCurpro ? UIStateType.Show : UIStateType.Hide);
        }
    }
}
