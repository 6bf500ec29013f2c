using System;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// On a UIPanelType member: the prefab the panel is made from, its class and the backdrop it is
    /// shown over. A panel may list several prefabs; the first is the default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class UIPrefabDesc : Attribute
    {
        public string prefabName;
        public UIPanelClass panelClass;
        public UIEnum_DlgBG dlgBG;

        public UIPrefabDesc(string prefabName, UIPanelClass panelClass = UIPanelClass.None, UIEnum_DlgBG dlgBG = UIEnum_DlgBG.None)
        {
            this.prefabName = prefabName;
            this.panelClass = panelClass;
            this.dlgBG = dlgBG;
        }
    }
}
