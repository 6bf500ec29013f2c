/*
 * Stage subtype for arena stages, built with or without a StageAsset.
 */
using UnityEngine;

namespace GameSystem {
    public class ArenaStage : Stage {

        public ArenaStage() : base() {

        }
        public ArenaStage(StageAsset asset) : base(asset) {
        }
    }
}
