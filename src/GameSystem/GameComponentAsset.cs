/*
 * Serialized asset form of a game component, which adds its editor window rectangle to the base
 * value-list asset.
 */
using UnityEngine;

namespace GameSystem
{
    public class GameComponentAsset : ValueListAssets
    {
        public const int windowWidth = 200;
        public const int windowLineHeight = 20;
        
        [SerializeField]
        private Rect _windowRect;
    
        public Rect WindowRect {
            get { return _windowRect; }
            set {
                if(_windowRect == value) return;
                _windowRect = value;
            }
        }
        
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            // If the source is not a GameComponentAsset, itemAsset is null and reading WindowRect
            // on the next line throws.
            var itemAsset = asset as GameComponentAsset;
            WindowRect = itemAsset.WindowRect;
        }
    }
}
