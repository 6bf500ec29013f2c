/*
 * Holds one ranking entry's display data. setValue fills it field by field, and
 * UIBinderItemCharaDetail.OnStart reads it and parses _pushFigure as a whole number.
 */
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UserDetail
    {
        public  int _rank;
        public string _avar;
        public int _userId;
        public string _characterName;
        public string _nickName;
        public int _power;
        public int _level;
        public int _tower;
        public string _pushFigure;
        public string _groupName;
        public int ladder_value;
        public int isvip;
        public int reborn;
        public UserDetail() {}
        /// <summary>
        /// Parameter names differ from the fields they fill: unknowndata goes to ladder_value,
        /// IsVIp to isvip, ReBorn to reborn and towner to _tower. The parameter order also differs
        /// from the field order, so callers must follow the signature.
        /// </summary>
        public void setValue(
            int rank,
            string useravar,
            int userid,
            string charactername,
            string nickname,
            int power,
            int level,
            string pushFigure,
            string groupname,
            int unknowndata,
            int IsVIp,
            int ReBorn, 
            int towner
            )
        {
            _userId = userid;
            _nickName = nickname;
            _avar = useravar;
            _rank = rank;
            _characterName = charactername;
            _level = level;
            _power = power;
            _pushFigure = pushFigure;
            _groupName = groupname;
            ladder_value = unknowndata;
            isvip = IsVIp;
            reborn = ReBorn;
            _tower = towner;


        }
    }
}
