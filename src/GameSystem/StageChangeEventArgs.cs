/*
 * Event data carrying an old and a new Stage, both set by the constructor and still writable
 * afterwards.
 */
using System;
using UnityEngine;

namespace GameSystem {
    public class StageChangeEventArgs : EventArgs {
        private Stage _oldStage;
        private Stage _newStage;

        public StageChangeEventArgs(Stage oldStage, Stage newStage) {
            OldStage = oldStage;
            NewStage = newStage;
        }

        public Stage OldStage
        {
            get { return _oldStage; }
            set { _oldStage = value; }
        }
        public Stage NewStage
        {
            get { return _newStage; }
            set { _newStage = value; }
        }
    }
}
