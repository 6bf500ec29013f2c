using UnityEngine;

namespace GameSystem {
    public class DevilSpaceStage : Stage {

        public DevilSpaceStage(StageAsset asset) : base(asset) {
            // Set after the base constructor so it overrides any type taken from the asset.
            this.stageType = StageType.DevilSpace;
        }
    }
}
