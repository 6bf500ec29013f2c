/*
 * Event data carrying how much a stat changed and the value it ended at; the constructor sets
 * both.
 */
using System;

namespace GameSystem
{
    public class StatsChangeEventArgs : EventArgs
    {
        private float _deltaValue;
        private float _finalValue;

        public StatsChangeEventArgs(float dValue, float finalValue)
        {
            DelataValue = dValue;
            FinalValue = finalValue;
        }

        public float DelataValue
        {
            get { return _deltaValue; }
            set { _deltaValue = value; }
        }

        public float FinalValue
        {
            get { return _finalValue; }
            set { _finalValue = value; }
        }
    }
}
