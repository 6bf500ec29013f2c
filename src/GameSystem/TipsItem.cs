/*
 * Holds one tip entry's identifiers and arguments, plus a count whose changes are broadcast as a
 * TipsUpdate notification carrying the entry's key.
 */
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class TipsItem
    {
        public string parent = string.Empty;
        public string key = string.Empty;
        public int tips_id;
        public int tips_type;
        int _count;
        public int active;
        public int arg1;
        public int arg2;

        public int count
        {
            get
            {
                return _count;
            }

            set
            {
                // Setting the same value again sends no notification.
                if (_count != value)
                {
                    _count = value;
                    NotifyMgr.Broadcast<string, int>("TipsUpdate", key, _count);
                }
            }
        }
    }
}
