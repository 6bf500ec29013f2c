/*
 * A plain pair of a UI panel value and an integer amount, both set by the constructor and writable
 * afterwards through their properties.
 */
namespace GameSystem
{
    public class IncomeSource
    {
        ENUM_UI_PANEL _source;
        int _value;
        
        public IncomeSource(ENUM_UI_PANEL src, int value)
        {
            Source = src;
            Value = value;
        }

        public ENUM_UI_PANEL Source
        {
            get { return _source; }
            set { _source = value; }
        }
        
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
