/*
 * Fills a pet-unlock celebration panel from a pet_config stored in TD.obj under
 * "PetCereberate_PetConfig". It writes the name to two text slots and sets the icon and a rarity
 * image; skipping fast-forwards the Open animation.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCelebratePetUnlock : UIBinder
    {
        public UIBinderCelebratePetUnlock(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            if (TD.obj.ContainsKey("PetCereberate_PetConfig"))
            {
                // The as-cast yields null when the stored object is not a pet_config, and then
                // nothing is written, so the prefab defaults remain.
                pet_config config = TD.obj["PetCereberate_PetConfig"] as pet_config;
                if (config != null)
                {
                    onUpdateTxt(UIPComn.Id1, config.name);
                    onUpdateImg(UIPComn.Id2, config.icon);
                    onUpdateTxt(UIPComn.Id3, config.name);
                    // rare is cast directly to ItemQualityType to pick the quality image.
                    onUpdateImg(UIPComn.Id4, UIFeatureCommon.GetPetQualityImg((ItemQualityType)config.rare));
                }
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void OnBtnSkip()
        {
            var aniControl = UIHub.instance.GetHolder(insID).gameObject.GetComponent<UIStateAnimator>();
            if (aniControl != null)
            {
                aniControl.Skip(UIStateType.Open);
            }
        }
    }
}
