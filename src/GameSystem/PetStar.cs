/*
 * Plain data for one star rank: a level and a skill cap, both stored by their setters with no
 * checks.
 */
using UnityEngine;

namespace GameSystem
{
    public class PetStar
    {
        private int _level;
        private int _skillMax;
        public PetStar()
        {

        }

        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public int SkillMax
        {
            get
            {
                return _skillMax;
            }
            set
            {
                _skillMax = value;
            }
        }
    }
}
