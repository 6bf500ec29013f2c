using UnityEngine;

namespace GameUI
{
    /// <summary>
    /// The battle's on-screen parts that live outside the UI panels: the pooled head-top bars of
    /// the actors and the diamond fly-in effect the shop panels play.
    /// </summary>
    public class BattleHUDManager
    {
        private static BattleHUDManager _instance;

        public static BattleHUDManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BattleHUDManager();
                }
                return _instance;
            }
        }

        public static EffectSpawner DiamondEffect;

        public void PreloadAssets()
        {
            ObjectPool.Preload("HealthBar");
            ObjectPool.Preload("SkillSingBar");
        }

        public void Init()
        {
            if (DiamondEffect == null)
            {
                GameObject go = ObjectPool.GetPooledObject("DiamondEffect");
                DiamondEffect = go.GetComponent<EffectSpawner>();
            }
        }

        public void Active()
        {
            Init();
            DiamondEffect.gameObject.SetActive(true);
        }

        public void Release()
        {
            if (DiamondEffect != null)
            {
                ObjectPool.ReturnObjectToPool(DiamondEffect.gameObject);
                DiamondEffect = null;
            }
        }
    }
}
